/*
 * Builds the web app from the ABP host module, initializes the modules, then serves the
 * controllers behind authentication and authorization.
 */
using QuaviNia.XTime.MCN;
using Volo.Abp;

var builder = WebApplication.CreateBuilder(args);
builder.Services.ReplaceConfiguration(builder.Configuration);
builder.Services.AddApplication<MCNHttpApiHostModule>();

var app = builder.Build();
app.Services.GetRequiredService<IAbpApplicationWithExternalServiceProvider>().Initialize(app.Services);
app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();
app.Run();
