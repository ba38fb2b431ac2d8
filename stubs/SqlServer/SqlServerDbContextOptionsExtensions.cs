// SQL Server stand-in: Microsoft.EntityFrameworkCore.SqlServer'ın UseSqlServer'ı yerine SQLite.
// Bağlantı dizesi (ayarlar.json'daki "Data Source=...") bu makinedeki bir SQLite dosyasını gösterir.
// SQLite, SQL Server'ın verdiği ortam (ambient) TransactionScope desteğini vermez; EF bunu SQLite'ta
// varsayılan olarak reddeder. Burada bu uyarı kapatılır: TransactionScope içindeki yazmalar
// kapsamın sonucundan bağımsız olarak hemen yazılır (geri alma yoktur).
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlServerDbContextOptionsExtensions
    {
        public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string? connectionString)
        {
            return optionsBuilder
                .UseSqlite(connectionString)
                .ConfigureWarnings(w => w.Ignore(RelationalEventId.AmbientTransactionWarning));
        }
    }
}
