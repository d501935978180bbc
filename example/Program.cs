// The host's part, as the back end's web API plays it: AddDBDI, the schemas, and a controller under JWTAuth.
using System.Text.Json.Serialization;
using AIOffice_Database.AIOffice_Auth;
using AIOffice_Database.AIOffice_Platform;
using AIOffice_Database.AIOffice_Platform.Repository;
using AIOffice_Database.Extensions;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddDBDI(builder.Configuration);
builder.Services.AddScoped<CompanyRepository>();
builder.Services.AddControllers()
    .AddJsonOptions(options => options.JsonSerializerOptions.ReferenceHandler = ReferenceHandler.IgnoreCycles);

var app = builder.Build();
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<DataBase_AIOffice_AuthContext>().Database.EnsureCreated();
    scope.ServiceProvider.GetRequiredService<DataBase_AIOffice_PlatformContext>().Database.EnsureCreated();
}
app.MapControllers();
app.Run();
