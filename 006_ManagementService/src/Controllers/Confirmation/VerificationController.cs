using ManagementService.Classes;
using ManagementBusiness;
using ManagementCore.BasicAuthenticationProvider;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json;

namespace ManagementService.Controllers.Confirmation
{
    /// <summary>
    /// Verification
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize("User")]
    public class VerificationController : ControllerBase
    {
        /// <summary>
        /// ctor
        /// </summary>
        public VerificationController()
        { }
    }
}
