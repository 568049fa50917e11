/*
 * Describes a downloadable resource by version and URL, registered as a record type. It derives a
 * MIME content type from the URL's file extension.
 */
using System.IO;
using GeneratedCommon.Reflection;
using WelneLio.Loader;

namespace Belsavio.DataModels {
	/// <summary>
	/// リソースの情報を定義するクラスです。
	/// </summary>
	public class ResourceInfo :IResourceInfo, IRecordAccessor {
		/// <summary>
		/// Path.GetExtension returns null for a null Url, so a missing Url, like any unlisted
		/// extension, reaches the final null.
		/// </summary>
		public string ContentType {
			get {
				// Matching is case-sensitive on the exact extension, so ".PNG" or ".JPG" fall
				// through to null.
				switch(Path.GetExtension(Url)) {
					case ".unity3d": return "application/vnd.unity";
					case ".png": return "image/png";
					case ".jpg":
					case ".jpeg": return "image/jpeg";
					case ".gif": return "image/gif";
					case ".usm":
					case ".acb":
					case ".mp4": return @"application/octet-stream";
				}
				return null;
			}
		}
		public string Version { get; set; }
		public string Url { get; set; }
		public ResourceInfo( ) { }
		public ResourceInfo(string version, string url) { this.Version = version; this.Url = url; }
		public ResourceInfo(ResourceInfo x) : this(x.Version, x.Url) { }
		/// <summary>
		/// Field indices 0 and 1 match the Get and Set cases for version and url.
		/// </summary>
		static ResourceInfo() { TypeRepository.Register(typeof(ResourceInfo), new ComplexTypeInfo(typeof(ResourceInfo), new[] { new RecordFieldInfo(typeof(string), "version", 0), new RecordFieldInfo(typeof(string), "url", 1) }, 487987970, New)); }
		private static ResourceInfo New() { return new ResourceInfo(); }
		object IRecordAccessor.Get(int index) { switch (index) { case 0: return this.Version; case 1: return this.Url; } return null; }
		void IRecordAccessor.Set(int index, object value) { switch (index) { case 0: this.Version = (string)value; break; case 1: this.Url = (string)value; break; } }
	}
}
