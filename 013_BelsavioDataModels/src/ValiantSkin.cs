/*
 * Combines a valiant's default template with an optional skin template. Each property takes the
 * skin's override value when there is one and the default value otherwise.
 * ValiantTemplateMaster.CreateValiantSkin builds these objects, and VoiceMaster is resolved once
 * and then cached.
 */
namespace Belsavio.DataModels
{
    public class ValiantSkin : IValiantTemplate
    {
        public IValiantTemplate DefaultTemplate { get; }
        public ValiantSkinTemplate SkinTemplate { get; }

        private ValiantTemplateVoiceMaster _voiceMaster;

        internal ValiantSkin(IValiantTemplate defaultTemplate, ValiantSkinTemplate skinTemplate)
        {
            DefaultTemplate = defaultTemplate;
            SkinTemplate = skinTemplate;
        }

        /// <summary>
        /// A skin record with SkinTemplate set but no override_template falls back to the
        /// default values.
        /// </summary>
        public string DefaultName => SkinTemplate?.OverrideTemplate?.DefaultName ?? DefaultTemplate.DefaultName;
        /// <summary>
        /// The override's ImageId is an int?, so a null there falls back to the default; for
        /// example, an override of null with a default of 7 gives 7.
        /// </summary>
        public int ImageId => SkinTemplate?.OverrideTemplate?.ImageId ?? DefaultTemplate.ImageId;
        public int MarchAnimationId => SkinTemplate?.OverrideTemplate?.MarchAnimationId ?? DefaultTemplate.MarchAnimationId;
        public string Description => SkinTemplate?.OverrideTemplate?.Description ?? DefaultTemplate.Description;

        public ValiantTemplateVoiceMaster VoiceMaster
        {
            get
            {
                // After the first access the value is cached, so later edits to the override's
                // voice master are not seen. A null result is recomputed on each access.
                if (_voiceMaster == null)
                {
                    var skin = SkinTemplate?.OverrideTemplate?.VoiceMaster;
                    if (skin == null)
                        _voiceMaster = DefaultTemplate.VoiceMaster;
                    else
                        _voiceMaster = ValiantTemplateVoiceMaster.CreateOverrode(DefaultTemplate.VoiceMaster, skin);
                }

                return _voiceMaster;
            }
        }
    }
}
