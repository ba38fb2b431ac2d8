/*
 * Serves as the shared base for API controllers, authenticating the current request user and
 * building that user's permissions at construction. The constructor passes the request principal
 * to the basic authentication provider, then feeds the resulting user data into the permission
 * lookup, so authentication must finish before permissions are built. The helper members read
 * headers, the authorization token, query values and form fields from the current request. The
 * "includes" query value is split on commas into include entries, with empty entries dropped.
 * Derived controllers fill in the shared result object, which starts with an Ok code.
 */
using ManagementService.Classes;
using ManagementCore.BasicAuthenticationProvider;
using ManagementBusiness;
using ManagementDataAccess.Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Net.Http.Headers;
using Newtonsoft.Json;
using ManagementBusiness.Repository;
using System.Security.Principal;

namespace ManagementService.Controllers.Base
{
    /// <summary>
    /// Base controller
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize("User")]
    public abstract class TBaseController : ControllerBase
    {
        /// <summary>
        /// Kept so the helper members can reach the current request's headers, query string and
        /// form.
        /// </summary>
        protected readonly IHttpContextAccessor httpContextAccessor;
        protected readonly Authenticate authenticate;

	    /// <summary>
	    /// Derived once in the constructor from the authenticated user's data and not refreshed
	    /// afterwards.
	    /// </summary>
	    protected readonly EntKullaniciYetki yetkiler;

        protected readonly IBasicAuthenticationProvider basicAuthenticationProvider;

        /// <summary>
        /// This field initializer runs before the constructor body, so every new controller
        /// instance calls ayarlar() on a fresh Ortak object.
        /// </summary>
        protected readonly Dictionary<string, string> ayarlar = new ManagementDataAccess.Ortak().ayarlar();

        /// <summary>
        /// Result nesnesi default olarak Ok tipinde olusturulmustur.
        /// </summary>
        protected readonly ResponseResult result =
           new()
           {
               ResultCode = ResponseResultEnum.Ok,
           };

        public TBaseController(IHttpContextAccessor httpContextAccessor, IBasicAuthenticationProvider basicAuthenticationProvider)
        {
            this.httpContextAccessor = httpContextAccessor;
            this.basicAuthenticationProvider = basicAuthenticationProvider;
            // The null-conditional chain passes null to ValidateUser when there is no HttpContext
            // or user, instead of throwing here.
            this.authenticate = basicAuthenticationProvider.ValidateUser(httpContextAccessor?.HttpContext?.User);
			
			// This line needs authenticate from the line above, and a null kullanici is swapped
			// for an empty dictionary so Yetkiler never receives null.
			yetkiler = new ManagementBusiness.Ortak().Yetkiler(this.authenticate.kullanici ?? new Dictionary<string, object>());
        }

        /// <summary>
        /// Verilen sorgu dizesindeki(query string) çekilecek nesnelerin listesi
        /// </summary>
        protected List<IncludeProperty>? GetIncludeProperties
            => GetQueryParameter("includes")?
               .Split(",")
               .Where(p => !string.IsNullOrEmpty(p))
               .Select(s => new IncludeProperty
               {
                   Name = s,
               }).ToList();

        /// <summary>
        /// Request'e gonderilen header bilgisini doner (Yoksa null)
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        protected string? GetHeader(string parameter) 
            => httpContextAccessor.HttpContext?.Request.Headers[parameter].FirstOrDefault();

        /// <summary>
        /// Request'e gonderilen token bilgisini doner
        /// </summary>
        protected string? GetToken()
            => httpContextAccessor?.HttpContext?.Request.Headers[HeaderNames.Authorization].FirstOrDefault();

        /// <summary>
        /// Request'e gonderilen form parametresini nesne olarak doner
        /// </summary>
        protected V? GetFormModel<V>(string parameter) 
            => JsonConvert.DeserializeObject<V>(GetForm<string>(parameter) ?? string.Empty);

        /// <summary>
        /// Request'e gonderilen form parametresini doner
        /// </summary>
        protected V? GetForm<V>(string parameter) 
            => (V?) Convert.ChangeType(httpContextAccessor.HttpContext?.Request.Form[parameter].FirstOrDefault() ?? default(V)?.ToString(), typeof(V));

        /// <summary>
        /// Request'e gonderilen query parametresini doner
        /// </summary>
        protected string? GetQueryParameter(string parameter) 
            => httpContextAccessor.HttpContext?.Request.Query[parameter].FirstOrDefault();   
    }
}
