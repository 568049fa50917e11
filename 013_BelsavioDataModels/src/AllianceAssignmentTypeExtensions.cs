namespace Belsavio.DataModels
{
	/// <summary>
	/// AllianceAssignmentTypeの操作用ExtensionMethod
	/// </summary>
	/// <remarks>
	/// AllianceAssignmentTypeに関する操作はここに記載する
	/// </remarks>
	public static class AllianceAssignmentTypeExtensions
	{
        /// <summary>
        /// 役職の編集に必要な画像を返す (空白ではない文字列列挙体 + 1)
        /// </summary>
        /// <param name="type">AllianceAssignmentType</param>
        /// <returns>役職の編集に必要な画像</returns>
        public static int ToAllianceAssignmentImageId(this AllianceAssignmentType type)
			=> ((int)type) + 1;
	}
}
