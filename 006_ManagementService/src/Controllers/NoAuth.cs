/*
 * Exposes endpoints on a ControllerBase rather than TBaseController. Login checks credentials
 * through BasicAuthenticationProvider and logs every attempt, and two listings return business or
 * database query results. Every response is the ResponseResult field, which starts as Ok.
 */
using ManagementBusiness.Business;
using ManagementBusiness.Business.Views;
using ManagementCore.BasicAuthentication;
using ManagementCore.BasicAuthenticationProvider;
using ManagementDataAccess.Models;
using ManagementService.Classes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;

namespace ManagementService.Controllers;

[Route("api/[controller]")]
[ApiController]
public class NoAuthController : ControllerBase
{
  private readonly IMemoryCache _memoryCache;
  private ResponseResult result = new ResponseResult() { ResultCode = ResponseResultEnum.Ok };

  public NoAuthController(IMemoryCache memoryCache)
  {
    _memoryCache = memoryCache;
  }


  [AllowAnonymous]
  [HttpPost("Authenticate")]
  public async Task<IActionResult> Authenticate([FromBody] Login login)
  {
        var user = await new BasicAuthenticationProvider().Authenticate(login.mail, login.password);
        // A null user switches the code to UnauthorizedRequest, but the response is still HTTP
        // 200.
        if (user == null)
        {
            result.ResultCode = ResponseResultEnum.UnauthorizedRequest;
        }
        else
        {
            result.ResultObject = user;
        }

        // Runs on success and failure alike; a null mail gives only the prefix text and an empty
        // last argument.
        new BllLog().LogEkle(0, "Kullanıcı Girişi: "+login.mail, -1, login.mail??"");

        return Ok(result);
  }
  [HttpPost("SatisElemaniListele")]
  public IActionResult SatisElemaniListele([FromBody] object filtre)
  {
    result.ResultObject = new BllValvonixSlsman().Listele("");
    return Ok(result);
  }

    [HttpPost("KasaListesi")]
    public IActionResult KasaListesi()
    {
        // Keeps only LgKscards rows whose Active equals 0.
        result.ResultObject = new LogoContext().LgKscards.Where(a => a.Active == 0).ToList();
        return Ok(result);
    }
}
