/*
 * Exercises sign-in end to end through the shared service fixture. An anonymous client is refused,
 * and a token from GirisYap opens a protected route. A wrong password and a group without the cari
 * listing right are rejected. A newly added permission group and its user then appear in the group
 * list. Every signed-in call reuses the client GirisYap returns, so the Authorization header it
 * sets is what the later requests depend on.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Net;
using System.Text;
using Microsoft.IdentityModel.Tokens;
using Xunit;
using static ManagementService.Tests.ServisFixture;

namespace ManagementService.Tests;

[Collection("Servis")]
public class GirisTests(ServisFixture servis)
{
    [Fact]
    public async Task GirisTokeniKorunanYoluAcar()
    {
        // A client taken straight from the factory has no Authorization header, so the protected
        // route must answer 401 before any sign-in happens.
        Assert.Equal(HttpStatusCode.Unauthorized, (await servis.Fabrika.CreateClient().GetAsync("api/Kullanici/YetkiGrupListele")).StatusCode);

        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        var cevap = await servis.Get(istemci, "Kullanici/YetkiGrupListele");
        // resultCode 0 is what this route returns once the token is accepted; the wrong-password
        // test below gets 2 from the same envelope.
        Assert.Equal(0, (int)cevap["resultCode"]!);

        // token, kaynakta yazılı eski sabit anahtarla açılamaz
        var eskiAnahtar = new SymmetricSecurityKey(Encoding.ASCII.GetBytes("PLACEHOLDER_SIGNING_KEY_32_BYTES"));
        // The bearer token GirisYap stored on the client must fail validation with this fixed key.
        // Issuer and audience checks are switched off, so only the key used for signing or
        // decryption can make validation throw.
        Assert.ThrowsAny<SecurityTokenException>(() => new JwtSecurityTokenHandler().ValidateToken(istemci.DefaultRequestHeaders.Authorization!.Parameter,
            new TokenValidationParameters { IssuerSigningKey = eskiAnahtar, TokenDecryptionKey = eskiAnahtar, ValidateIssuer = false, ValidateAudience = false }, out _));
    }

    [Fact]
    public async Task YanlisSifreYetkisizIstekDoner()
    {
        var cevap = await servis.Post(servis.Fabrika.CreateClient(), "NoAuth/Authenticate", new { mail = YoneticiMail, password = "yanlis" });
        Assert.Equal(2, (int)cevap["resultCode"]!); // ResponseResultEnum.UnauthorizedRequest
    }

    [Fact]
    public async Task GrubuCariListeleyemeyenKullaniciReddedilir()
    {
        var cevap = await servis.Post(await servis.GirisYap(SahaMail, SahaSifre), "CariKart/CariListele", new { aranan = "" });
        Assert.Equal("Cari listeleme yetkiniz bulunmuyor!", (string?)cevap["resultObject"]);
    }

    [Fact]
    public async Task EklenenYetkiGrubuVeKullanicisiListelenir()
    {
        var istemci = await servis.GirisYap(YoneticiMail, YoneticiSifre);
        // A random six-character suffix keeps the group name unique, because every test in the
        // "Servis" collection works against the same fixture and its data.
        string grupAdi = "Depo " + Guid.NewGuid().ToString("N")[..6];
        var grup = await servis.Post(istemci, "Kullanici/YetkiEkleGuncelle", new { GrupAdi = grupAdi, YetkiJson = "{}" });
        // The id of the group just created becomes the new user's YetkiGrupId on the next call.
        int grupId = (int)grup["resultObject"]!["id"]!;

        var kullanici = await servis.Post(istemci, "Kullanici/KullaniciEkle", new { AdiSoyadi = "Depo Sorumlusu", Email = "depo@ornek.test", YetkiGrupId = grupId });
        Assert.True((int)kullanici["resultObject"]!["id"]! > 0);

        var liste = await servis.Get(istemci, "Kullanici/YetkiGrupListele");
        // Matching on both name and id means a group with the same name but a different id cannot
        // satisfy the check.
        Assert.Contains(liste["resultObject"]!, g => (string?)g["grupAdi"] == grupAdi && (int)g["id"]! == grupId);
    }
}
