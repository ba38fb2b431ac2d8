/*
 * Sets up the web service with MVC controllers using Newtonsoft JSON, a memory cache and a scoped
 * basic-authentication provider. JWT bearer authentication is keyed on that provider's static
 * symmetric key. The request pipeline ends at the conventional controller route.
 */
using ManagementCore.BasicAuthentication;
using ManagementCore.BasicAuthenticationProvider;
using ManagementCore.MiddlewareExtensions;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.IdentityModel.Tokens;

var builder = WebApplication.CreateBuilder(args);

// Kodun kendi varsayılanını verdiği (boş bırakılabilen) string alanlar [ApiController] tarafından zorunlu sayılmaz
builder.Services.AddControllersWithViews(options => options.SuppressImplicitRequiredAttributeForNonNullableReferenceTypes = true).AddNewtonsoftJson();
builder.Services.AddHttpContextAccessor();
builder.Services.AddScoped<IBasicAuthenticationProvider, BasicAuthenticationProvider>();
builder.Services.AddMemoryCache();

// BasicAuthenticationProvider'ın ürettiği (imzalı ve şifreli) JWT'ler doğrulanır
builder.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme)
    .AddJwtBearer(options =>
    {
        // Only the signature, the encryption and the lifetime are checked; issuer and audience are
        // not. With ClockSkew zero a token is rejected at its exact expiry instead of after the
        // default five-minute grace.
        options.TokenValidationParameters = new TokenValidationParameters
        {
            ValidateIssuerSigningKey = true,
            IssuerSigningKey = BasicAuthenticationProvider.symmetricSecurityKey,
            TokenDecryptionKey = BasicAuthenticationProvider.symmetricSecurityKey,
            ValidateIssuer = false,
            ValidateAudience = false,
            ValidateLifetime = true,
            ClockSkew = TimeSpan.Zero,
        };
    });
builder.Services.AddAuthorization(options =>
{
    options.AddPolicy("User", policy => policy.RequireAuthenticatedUser());
});

var app = builder.Build();

app.ConfigureExceptionHandler();
app.UseRouting();
// Authentication has to run before authorization so the user is known when the User policy is
// evaluated.
app.UseAuthentication();
app.UseAuthorization();
app.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");

app.Run();
