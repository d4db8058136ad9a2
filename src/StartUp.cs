/*
 * Generates the C# source of an ASP.NET Core Startup class and writes it to the given path during
 * construction. The StartUpType chosen decides the namespace, whether CORS services and a
 * permissive CORS policy are added, and which route is mapped. WebApp gets static files and the
 * default controller route; every other type gets the api route. The rest of the output is shared:
 * configuration read from appsettings.json, the MVC JSON settings, console and debug logging, and
 * the developer exception page.
 */
using System.IO;
using System.Text;

namespace AspxFormsGen5
{
    /// <summary>
    /// Writes StartUp.cs, the Startup class that Program.cs hosts: configuration from
    /// appsettings.json, MVC with the default route for the web app, or the api route and CORS
    /// for the Web API. Creating an instance writes the file.
    /// </summary>
    internal class StartUp
    {
        private string _fullFileNamePath;
        private string _webAppName;
        private string _webApiName;
        private StartUpType _startUpType;
        /// <summary>
        /// Stored for completeness. The routes are the same for every table, so Generate never
        /// reads it.
        /// </summary>
        private Tables _selectedTables;

        /// <summary>
        /// The constructor writes the file at once, so all arguments must be final before the call.
        /// An existing file at the path is overwritten.
        /// </summary>
        internal StartUp(string fullFileNamePath, string webAppName, string webApiName, StartUpType startUpType, Tables selectedTables)
        {
            _fullFileNamePath = fullFileNamePath;
            _webAppName = webAppName;
            _webApiName = webApiName;
            _startUpType = startUpType;
            _selectedTables = selectedTables;

            Generate();
        }

        private void Generate()
        {
            using (StreamWriter sw = new StreamWriter(_fullFileNamePath))
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("using Microsoft.AspNetCore.Builder;");
                sb.AppendLine("using Microsoft.AspNetCore.Hosting;");
                sb.AppendLine("using Microsoft.Extensions.Configuration;");
                sb.AppendLine("using Microsoft.Extensions.DependencyInjection;");
                sb.AppendLine("using Microsoft.Extensions.Logging;");
                sb.AppendLine("using Newtonsoft.Json.Serialization;");
                sb.AppendLine("");

                // Only WebApp uses the web app name. Any other StartUpType puts the class in the
                // Web API's namespace.
                if (_startUpType == StartUpType.WebApp)
                    sb.AppendLine("namespace " + _webAppName);
                else
                    sb.AppendLine("namespace " + _webApiName);

                sb.AppendLine("{");
                sb.AppendLine("    public class Startup");
                sb.AppendLine("    {");
                sb.AppendLine("        public Startup(IHostingEnvironment env)");
                sb.AppendLine("        {");
                // In the generated constructor, appsettings.json is required, because optional is
                // false. The file for the current environment may be missing. Environment
                // variables are added last, so their values override the same keys from both
                // files.
                sb.AppendLine("            var builder = new ConfigurationBuilder()");
                sb.AppendLine("                .SetBasePath(env.ContentRootPath)");
                sb.AppendLine("                .AddJsonFile(\"appsettings.json\", optional: false, reloadOnChange: true)");
                sb.AppendLine("                .AddJsonFile($\"appsettings.{env.EnvironmentName}.json\", optional: true)");
                sb.AppendLine("                .AddEnvironmentVariables();");
                sb.AppendLine("            Configuration = builder.Build();");
                sb.AppendLine("        }");
                sb.AppendLine("");
                sb.AppendLine("        public IConfigurationRoot Configuration { get; }");
                sb.AppendLine("");
                sb.AppendLine("        public void ConfigureServices(IServiceCollection services)");
                sb.AppendLine("        {");

                // Only WebAPI registers CORS services here, which the UseCors call in Configure
                // relies on.
                if (_startUpType == StartUpType.WebAPI)
                    sb.AppendLine("            services.AddCors();");

                // The generated models, views and grids use the property names as declared, so
                // JSON keeps them instead of turning them into camel case.
                sb.AppendLine("            services.AddMvc()");
                sb.AppendLine("                .AddJsonOptions(options => options.SerializerSettings.ContractResolver = new DefaultContractResolver());");
                sb.AppendLine("        }");
                sb.AppendLine("");
                sb.AppendLine("        public void Configure(IApplicationBuilder app, IHostingEnvironment env, ILoggerFactory loggerFactory)");
                sb.AppendLine("        {");
                // The generated code reads the console logging levels from the Logging section of
                // the configuration built in the generated constructor.
                sb.AppendLine("            loggerFactory.AddConsole(Configuration.GetSection(\"Logging\"));");
                sb.AppendLine("            loggerFactory.AddDebug();");
                sb.AppendLine("");
                sb.AppendLine("            if (env.IsDevelopment())");
                sb.AppendLine("            {");
                sb.AppendLine("                app.UseDeveloperExceptionPage();");
                sb.AppendLine("            }");
                sb.AppendLine("");

                // This check tests for WebApp, so every other type takes the Web API branch below.
                if (_startUpType == StartUpType.WebApp)
                {
                    sb.AppendLine("            app.UseStaticFiles();");
                    sb.AppendLine("");
                    sb.AppendLine("            app.UseMvc(routes =>");
                    sb.AppendLine("            {");
                    sb.AppendLine("                routes.MapRoute(");
                    sb.AppendLine("                    name: \"default\",");
                    // Missing route parts fall back to the defaults: the path / goes to
                    // Home/Index, and Orders/Edit/3 calls Edit on OrdersController with id 3.
                    sb.AppendLine("                    template: \"{controller=Home}/{action=Index}/{id?}\");");
                    sb.AppendLine("            });");
                }
                else
                {
                    // The web app's grids call the Web API from the browser, from another
                    // origin.
                    sb.AppendLine("            app.UseCors(policy => policy.AllowAnyOrigin().AllowAnyMethod().AllowAnyHeader());");
                    sb.AppendLine("");
                    sb.AppendLine("            app.UseMvc(routes =>");
                    sb.AppendLine("            {");
                    sb.AppendLine("                routes.MapRoute(");
                    sb.AppendLine("                    name: \"api\",");
                    // There are no defaults, so a URL must name both the controller and the
                    // action. For example, api/Orders/GetAll/5 calls GetAll on OrdersController
                    // with id 5, while api/Orders matches no route.
                    sb.AppendLine("                    template: \"api/{controller}/{action}/{id?}\");");
                    sb.AppendLine("            });");
                }

                sb.AppendLine("        }");
                sb.AppendLine("    }");
                sb.AppendLine("}");

                // The whole class text is built first and then written in a single call, inside
                // the using block that closes the file.
                sw.Write(sb.ToString());
            }
        }
    }
}
