/*
 * Boots the OWIN host: it builds the Web API configuration, installs OAuth token issuing and
 * bearer authentication ahead of Web API, registers report implementations in DryIoc, runs
 * database updates and loads juror status. LogError writes failures to the log service and is
 * shared by the error middleware, the Web API exception handler and other classes.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using DryIoc;
using DryIoc.WebApi;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.Web.Models;
using Jury.Web.Provider;
using Microsoft.Owin;
using MultipartDataMediaFormatter;
using Newtonsoft.Json;
using Owin;
using Microsoft.Owin.Security.OAuth;
using System.Web.Http.ExceptionHandling;
using System.Net.Http.Formatting;
using System.Web.Http;

namespace Jury.Web
{
    public class Startup
    {
        public static Container DIContainer { get; private set; }
		public void Configuration(IAppBuilder app)
        {
            var config = new HttpConfiguration();

            // Unhandled Web API exceptions go to JuryExceptionHandler, which logs them and answers
            // 500.
            config.Services.Replace(typeof(IExceptionHandler), new JuryExceptionHandler());
	
			config.Formatters.Add(new FormMultipartEncodedMediaTypeFormatter());

			WebApiConfig.Register(config);

			// OAuth middleware is registered before Web API, so /token and bearer authentication
			// run first in the pipeline.
			ConfigureOAuth(app);

            ConfigureWebAPI(app, config);

            ConfigureDI(config);
			
			ServiceLocator.LogonService.PerformDBUpdates();

			JuryCache.SetJurorStatus();

			// Applies to JsonConvert calls without explicit settings, such as the Extra getter and
			// the reCAPTCHA reply.
			JsonConvert.DefaultSettings = () =>
			{
				return new JsonSerializerSettings {MaxDepth = 128};
			};
		}
		
		void ConfigureDI(HttpConfiguration config)
		{
			DIContainer = new Container();

            // Two IReportModel implementations, told apart by the service keys CRYSTAL and SSRS.
            DryIoc.Registrator.Register<IReportModel, CrystalReportsModel>(DIContainer, null, null, null, IfAlreadyRegistered.AppendNotKeyed, "CRYSTAL");

			DryIoc.Registrator.Register<IReportModel, SSRSReportsModel>(DIContainer, null, null, null, IfAlreadyRegistered.AppendNotKeyed, "SSRS");
			
			DryIocWebApi.WithWebApi(DIContainer, config);
		}

        void ConfigureWebAPI(IAppBuilder app, HttpConfiguration config)
        {
            // Wraps the Web API stage so that exceptions escaping it are logged and then
            // swallowed.
            app.Use(LogException);
            app.UseWebApi(config);
        }

        static async Task LogException(IOwinContext ctx, Func<Task> next)
        {
            try
            {
                await next();
            }
            catch (System.Exception e)
            {
                LogError(e);
            }
        }

        public static void LogError(Exception ex)
        {
            // The host name falls back to "WEB" when it cannot be read, and any failure while
            // logging is swallowed, so LogError does not throw to its caller.
            try
            {
                var workStation = "WEB";

                try
                {
                    workStation = Dns.GetHostName();
                }
                catch
                {
                }

                ServiceLocator.LogInfoService.Add(new LogInfo
                {
                    LogCategory = "ERROR",
                    LogSource = "Jury.Web",
                    LogStack = ex.ToString(),
                    LogMessage = ex.Message,
                    LogType = ex.GetType().Name,
                    WorkstationName = workStation,
                    LogTime = DateTime.Now
                });
            }
            catch
            {}
        }

	    public void ConfigureOAuth(IAppBuilder app)
	    {
	        // Tokens are served only over HTTPS at /token and last one hour; refresh tokens come
	        // from ApplicationRefreshTokenProvider with their own 30-minute life.
	        var OAuthServerOptions = new OAuthAuthorizationServerOptions
	        {
	            AllowInsecureHttp = false,
	            TokenEndpointPath = new Microsoft.Owin.PathString("/token"),
	            AccessTokenExpireTimeSpan = TimeSpan.FromHours(1),
                Provider = new SimpleAuthorizationServerProvider(),
                RefreshTokenProvider = new ApplicationRefreshTokenProvider()
            };

            app.UseOAuthAuthorizationServer(OAuthServerOptions);
	        app.UseOAuthBearerAuthentication(new OAuthBearerAuthenticationOptions());
	    }
        
	}

    public class JuryExceptionHandler : ExceptionHandler
    {
        public override void Handle(ExceptionHandlerContext context)
        {
            Startup.LogError(context.Exception);
            context.Result = new System.Web.Http.Results.InternalServerErrorResult(context.Request);
        }
    }

    public class JuryWebClientException : Exception
    {
        public string Error { get; set; }

        /// <summary>
        /// ToString returns Error, which may be null, while Message is always the fixed text.
        /// </summary>
        public override string ToString()
        {
            
            return Error;
        }
        public override string Message
        {
            get
            {
                return "Jury Web Client Error";
            }
        }
    }
}
