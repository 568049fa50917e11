/*
 * Holds the display values for one effective title entry. The constructor derives the icon id and
 * title name from the title master and the user name from the holder, and keeps the master and
 * holder for later reads. The three display values live in one private struct and are written
 * through SetProperty, which gets the cached change arguments for each property.
 */
using System.ComponentModel;
using I2.Loc;
using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio.Pages.CrystalCastle
{
    public class CrystalCastleEffectiveTitleContentModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Backing struct for all notifying properties; setters pass its fields by ref, so
        /// SetProperty writes into this instance's copy.
        /// </summary>
        private NotifyRecord _value;

        /// ------------------------------------------------------------
        public CrystalCastleEffectiveTitleContentModel(EffectiveTitleMaster master, UserOutlineForWorldSearch titleHolder)
        {
            EffectiveTitleMaster   = master;
            TitleHolder = titleHolder;

            ImageId    = master.ImageId;
            TitleName  = master.Name;
            // A null holder shows the localized None term instead of a name; otherwise the display
            // name of the holder's outline is used.
            UserName   = titleHolder == null ? ScriptLocalization.TermDefinition_Common.None : titleHolder.Outline.GetDisplayName();
        }
        #region Notify

        
        
        /// <summary>
        /// One args instance per property, shared by all instances, so no new args object is
        /// created for each change.
        /// </summary>
        static private readonly PropertyChangedEventArgs ImageIdProperty = 
            new PropertyChangedEventArgs(nameof(ImageId));

        public int ImageId
        {
            get
            {
                return _value.ImageId;
            }
            set
            {
                SetProperty(ref _value.ImageId, value, ImageIdProperty);
            }
        }



        static private readonly PropertyChangedEventArgs TitleNameProperty = 
            new PropertyChangedEventArgs(nameof(TitleName));

        public string TitleName
        {
            get
            {
                return _value.TitleName;
            }
            set
            {
                SetProperty(ref _value.TitleName, value, TitleNameProperty);
            }
        }



        static private readonly PropertyChangedEventArgs UserNameProperty = 
            new PropertyChangedEventArgs(nameof(UserName));

        public string UserName
        {
            get
            {
                return _value.UserName;
            }
            set
            {
                SetProperty(ref _value.UserName, value, UserNameProperty);
            }
        }


        #endregion
        
        public EffectiveTitleMaster EffectiveTitleMaster { get; private set; }

        public UserOutlineForWorldSearch TitleHolder { get; private set; }

        /// <summary>
        /// Plain fields with no logic; all change notification happens in the property setters
        /// above.
        /// </summary>
        private struct NotifyRecord
        {
            public int    ImageId;
            public string TitleName;
            public string UserName;
        }
    }
}
