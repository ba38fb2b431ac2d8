/*
 * Renders the default Index view without a model.
 */
using Microsoft.AspNetCore.Mvc;

namespace ManagementService.Controllers;
public class HomeController : Controller
{
	public IActionResult Index()
	{
		return View();
	}
}
