namespace ManagementService.Classes
{
    /// <summary>
    /// Response nesnesi
    /// </summary>
    public class ResponseResult
    {
        /// <summary>
        /// ResultCode
        /// </summary>
        public ResponseResultEnum ResultCode { get; set; }

        /// <summary>
        /// ResultObject
        /// </summary>
        public object? ResultObject { get; set; }

        /// <summary>
        /// ResultMessage
        /// </summary>
        public string? ResultMessage { get; set; }
    }

    /// <summary>
    /// Response enumlari
    /// </summary>
    public enum ResponseResultEnum
    {
        /// <summary>
        /// Islem sonucu
        /// </summary>
        Ok,

        /// <summary>
        /// Diger hatalar
        /// </summary>
        Other,

        /// <summary>
        /// Yetkisiz istek
        /// </summary>
        UnauthorizedRequest,

        /// <summary>
        /// degerlerin belirtilen uzunlukta olmamasi
        /// </summary>
        NotVerifyCharacterLength,

        /// <summary>
        /// Mukerrer kayit
        /// </summary>
        DuplicateRecord,

        /// <summary>
        /// Kayit bulunamadi
        /// </summary>
        RecordsNotFound,

        /// <summary>
        /// Hata
        /// </summary>
        Error = 99,

		/// <summary>
		/// These codes are pinned at 100 and above so their numeric values stay fixed if members
		/// are added or Error is renumbered.
		/// </summary>
		LisanceExpired = 100,

		/// <summary>
		/// Keep each number unique: two members with the same value would still compile, but could
		/// not be told apart as numbers.
		/// </summary>
		LisanceExceededPerson = 101,

		LisancePersonUnreachable = 102,
	}
}
