// Stand-in'lerin aldıklarını yazdığı veri klasörü: her dosyaya satır başına bir JSON kaydı (jsonl).
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Servers;

public class Veri(string klasor)
{
    public static readonly JsonSerializerOptions Secenekler = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public string Klasor { get; } = Directory.CreateDirectory(klasor).FullName;

    public readonly Lock Kilit = new();

    public string Yol(string dosya) => Path.Combine(Klasor, dosya);

    public void Ekle(string dosya, object kayit)
    {
        lock (Kilit)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Yol(dosya))!);
            File.AppendAllText(Yol(dosya), JsonSerializer.Serialize(kayit, Secenekler) + "\n");
        }
    }

    public List<JsonNode> Oku(string dosya)
    {
        lock (Kilit)
        {
            return File.Exists(Yol(dosya))
                ? File.ReadAllLines(Yol(dosya)).Where(s => s.Length > 0).Select(s => JsonNode.Parse(s)!).ToList()
                : [];
        }
    }

    /// <summary>Bir JSON düğümünün metin ya da sayı değeri (yoksa null)</summary>
    public static string? Metin(JsonNode? dugum) => dugum is JsonValue deger
        ? (deger.TryGetValue<string>(out var s) ? s : deger.ToJsonString())
        : null;

    /// <summary>Bir JSON düğümünün sayı değeri (metin olarak yazılmışsa da)</summary>
    public static double Sayi(JsonNode? dugum) => double.TryParse(Metin(dugum), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var d) ? d : 0;

    /// <summary>Bir nesnenin alanı, büyük/küçük harf ayırmadan</summary>
    public static JsonNode? Alan(JsonNode? nesne, string ad) => nesne is JsonObject o
        ? o.FirstOrDefault(p => string.Equals(p.Key, ad, StringComparison.OrdinalIgnoreCase)).Value
        : null;
}
