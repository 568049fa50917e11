/*
 * Holds the header name and the condition row models for one valiant's core ability block, and
 * both raise change notifications through SetProperty. The constructor sets them through their
 * properties and turns the given sequence into an array with ToIndexedArray, the type the view's
 * setter takes.
 */
using System.Collections.Generic;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Valiant
{
    public class ValiantStatusCoreAbilityValiantContentModel : DisposeOnDetachingBindableBase, IValiantStatusContentModel
    {
        /// <summary>
        /// Backing fields, kept as a field so SetProperty can take a ref to its members.
        /// </summary>
        private struct NotifyRecord
        {
            public string ValiantTemplateName;
            public ValiantStatusCoreAbilityConditionContentModel[] AbilityContentModels;
        }

        private NotifyRecord _value;
        #region ValiantTemplateNameに関するメンバ。
        public string ValiantTemplateName
        {
            get { return _value.ValiantTemplateName; }
            set { SetProperty(ref _value.ValiantTemplateName, value, ValiantTemplateNameProperty); }
        }
        /// <summary>
        /// Cached args, reused for each header-name notification.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs ValiantTemplateNameProperty = new System.ComponentModel.PropertyChangedEventArgs("ValiantTemplateName");
        #endregion

        #region AbilityContentModelsに関するメンバ。
        public ValiantStatusCoreAbilityConditionContentModel[] AbilityContentModels
        {
            get { return _value.AbilityContentModels; }
            set { SetProperty(ref _value.AbilityContentModels, value, AbilityContentModelsProperty); }
        }
        private static readonly System.ComponentModel.PropertyChangedEventArgs AbilityContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs("AbilityContentModels");
        #endregion

        public ValiantStatusCoreAbilityValiantContentModel(string valiantTemplateName, IEnumerable<ValiantStatusCoreAbilityConditionContentModel> models)
        {
            this.ValiantTemplateName = valiantTemplateName;
            this.AbilityContentModels = models.ToIndexedArray();
        }
    }
}
