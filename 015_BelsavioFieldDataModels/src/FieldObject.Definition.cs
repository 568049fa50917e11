/*
 * Base for objects placed on the field view. It holds a field position, a velocity and a range
 * flag as bindable properties, and keeps a view position derived from the field position through
 * the conversion matrix. Subclasses supply the id, the per-tick update decision and the range
 * check.
 */
using GeneratedCommon.Data;
using WelneLio;
using WelneLio.Inventories;
using System;
using System.ComponentModel;
using System.Text;
using Identity = WelneLio.Inventories.Identity;
using IdentityExtensions = WelneLio.Inventories.IdentityExtensions;

namespace Belsavio.Field.DataModels
{
	public abstract class FieldObject : BindableBase, IIdentifiable
	{
		/// <summary>
		/// Exposes the integer Id as an inventory Identity, so inventories can key objects by it.
		/// </summary>
		Identity IIdentifiable.Id => IdentityExtensions.ToIdentity(Id);
		public abstract void CheckRange();



		/// <summary>
		/// Event args are built once and reused for every notification.
		/// </summary>
		private static readonly PropertyChangedEventArgs PositionProperty = new PropertyChangedEventArgs("Position");
		private static readonly PropertyChangedEventArgs VelocityProperty = new PropertyChangedEventArgs("Velocity");
		private static readonly PropertyChangedEventArgs IsInRangeProperty = new PropertyChangedEventArgs("IsInRange");
		private static readonly PropertyChangedEventArgs ViewPositionProperty = new PropertyChangedEventArgs("ViewPosition");
		public Belsavio.DataModels.ConvertMatrix Matrix { get; }
		public abstract int Id { get; }

		public virtual Belsavio.DataModels.PositionVector Position
		{
			get { return _position; }
			set
			{
				// Equal values return early, so neither ViewPosition nor any notification changes.
				// Otherwise ViewPosition is recomputed before both change events are raised.
				if(_position == value) { return; }
				_position = value;
				ViewPosition = Matrix.Convert(_position);
				OnPropertyChanged(PositionProperty);
				OnPropertyChanged(ViewPositionProperty);
			}
		}
		private Belsavio.DataModels.PositionVector _position;
		public Belsavio.DataModels.PositionVector Velocity
		{
			get { return _velocity; }
			set { SetProperty(ref _velocity, value, VelocityProperty); }
		}
		private Belsavio.DataModels.PositionVector _velocity;
		public Boolean IsInRange
		{
			get { return _isInRange; }
			set { SetProperty(ref _isInRange, value, IsInRangeProperty); }
		}
		private Boolean _isInRange;

		public Vector ViewPosition { get; private set; }
		protected RangeChecker Range { get; }

		protected FieldObject(Belsavio.DataModels.ConvertMatrix matrix, RangeChecker range)
		{
			this.Matrix = matrix;
			this.Range = range;
			// Gives ViewPosition a value from the default position before any subclass assigns
			// Position.
			ViewPosition = Matrix.Convert(_position);
		}

		public abstract FieldObjectChangeMethod Update(DateTimeOffset previous, DateTimeOffset now);

	}
}
