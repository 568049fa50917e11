/*
 * Holds one spoken line of a drama: the voice name, the message text and optional font size, wait
 * time, facial type and emotion type. It is registered with TypeRepository as a complex type under
 * snake_case field names, and generic code reads and writes the six fields by indices 0 to 5
 * through IRecordAccessor.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class DramaMessage : IRecordAccessor
	{
		// field index: 0
		public string VoiceName { get; set; }

		// field index: 1
		public FontSizeType? FontSize { get; set; }

		// field index: 2
		public double? WaitSeconds { get; set; }

		// field index: 3
		public string Message { get; set; }

		// field index: 4
		public FacialType? FacialType { get;  set; }

		// field index: 5
		public EmotionType? EmotionType { get;  set; }


		public DramaMessage() {}

		/// <summary>
		/// Every argument is assigned as given, with no cloning or validation, so null strings and
		/// null optional values are kept.
		/// </summary>
		public DramaMessage(string voiceName, FontSizeType? fontSize, double? waitSeconds, string message, FacialType? facialType, EmotionType? emotionType)
		{
			VoiceName = voiceName;
			FontSize = fontSize;
			WaitSeconds = waitSeconds;
			Message = message;
			this.FacialType = facialType;
			this.EmotionType = emotionType;
		}

		/// <summary>
		/// The copy shares the same string references, which are immutable, and copies the nullable
		/// value fields.
		/// </summary>
		public DramaMessage(DramaMessage x) : this(x.VoiceName, x.FontSize, x.WaitSeconds, x.Message, x.FacialType, x.EmotionType) {}

		static DramaMessage()
		{
			// The stored names here, such as "wait_seconds" at index 2, must stay in step with the
			// Get and Set switch cases.
			TypeRepository.Register(typeof(DramaMessage), new ComplexTypeInfo(
				typeof(DramaMessage),
				new RecordFieldInfo[]
				{
		            new RecordFieldInfo(typeof(string), "voice_name",  0),
		            new RecordFieldInfo(typeof(FontSizeType?), "font_size",  1),
		            new RecordFieldInfo(typeof(double?), "wait_seconds",  2),
		            new RecordFieldInfo(typeof(string), "message",  3),
		            new RecordFieldInfo(typeof(FacialType?), "facial_type",  4),
		            new RecordFieldInfo(typeof(EmotionType?), "emotion_type",  5),
				},
				-1018387975, // id of Belsavio.DataModels.DramaMessage
				New) // function which returns new instance
			);
		}

		static DramaMessage New() => new DramaMessage();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return VoiceName;
				case 1: return FontSize;
				case 2: return WaitSeconds;
				case 3: return Message;
				case 4: return FacialType;
				case 5: return EmotionType;
			}
			// An index above 5 or below 0 yields null.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: VoiceName = (string)value; break;
				// Casting to the nullable type lets a null value clear the field instead of
				// throwing; a boxed value of a different type throws.
				case 1: FontSize = (FontSizeType?)value; break;
				case 2: WaitSeconds = (double?)value; break;
				case 3: Message = (string)value; break;
				case 4: FacialType = (FacialType?)value; break;
				case 5: EmotionType = (EmotionType?)value; break;
			}
		}
	}
}
