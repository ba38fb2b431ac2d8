/*
 * Adds a global exception handler that turns any unhandled exception into an HTTP 500 JSON
 * response. The handler gets its own small pipeline, which sets the status and content type first.
 * A fixed message is written only when the exception feature is present, so exception details are
 * not put into the body.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using System;
using System.Text;

namespace ManagementCore.MiddlewareExtensions;

public static class ExceptionMiddlewareExtensions
{
    /// <summary>
    /// Serverda assembly için uygun bir hata sonucu dönmek istenildiğinde kullanılan metottur
    /// </summary>
    public static void ConfigureExceptionHandler(this IApplicationBuilder app)
    {
        app.UseExceptionHandler(appError =>
        {
            appError.Run(async context =>
            {
                // Status and headers are set before writing, because they cannot change once the
                // body has started.
                context.Response.StatusCode = 500;
                context.Response.ContentType = "application/json; charset=UTF-8";

                var contextFeature = context.Features.Get<IExceptionHandlerFeature>();
                // Without the exception feature, the client gets a 500 with an empty body.
                if (contextFeature != null)
                {
                    await context.Response.WriteAsync(System.Text.Json.JsonSerializer.Serialize(new { message = "An unexpected error occurred while processing the request." }), Encoding.UTF8);
                }
                return;
            });
        });
    }
}
