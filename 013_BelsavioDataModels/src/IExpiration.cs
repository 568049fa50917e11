/*
 * Exposes one expiry time as a DateTimeOffset for expiring objects.
 */
namespace Belsavio.DataModels {
	using System;

	public interface IExpiration {
		DateTimeOffset ExpiredDate { get; }
	}
}
