/*
 * Forwards requests to business objects: each action creates a new Bll instance, stores its return
 * value in the inherited result's ResultObject, and answers with Ok.
 */
using ManagementBusiness.Business;
using ManagementCore.BasicAuthenticationProvider;
using ManagementDataAccess.Models;
using Microsoft.AspNetCore.Mvc;

namespace ManagementService.Controllers;

[Route("api/[controller]")]
[ApiController]
public class KullaniciController : Base.TBaseController
{
    public KullaniciController(IHttpContextAccessor httpContextAccessor, IBasicAuthenticationProvider basicAuthenticationProvider) : base(httpContextAccessor, basicAuthenticationProvider)
    {
    }

    [HttpPost("KullaniciEkle")]
    public IActionResult KullaniciEkle([FromBody] DvKullanici kullanici)
    {
        // Any exception from the business call is not caught here, so it leaves the action
        // unhandled instead of filling result.
        result.ResultObject = new BllKullanici().EkleGuncelle(kullanici);
        return Ok(result);
    }

    [HttpGet("YetkiGrupListele")]
    public IActionResult YetkiGrupListele()
    {
        result.ResultObject = new BllYetkiGrup().YetkiGruplari();
        return Ok(result);
    }

    [HttpPost("YetkiEkleGuncelle")]
    public IActionResult YetkiEkleGuncelle([FromBody]DvYetkiGrup yetkiGrup)
    {
        result.ResultObject = new BllYetkiGrup().YetkiEkleGuncelle(yetkiGrup);
        return Ok(result);
    }
}
