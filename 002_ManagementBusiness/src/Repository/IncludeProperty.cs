namespace ManagementBusiness.Repository
{
    /// <summary>
    /// Sorguya dahil edilecek (Include) ilişkinin adı
    /// </summary>
    public class IncludeProperty
    {
        public string Name { get; set; }
    }
}
