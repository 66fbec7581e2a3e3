/*
 * Configures and starts the web API: registers controllers, Swagger, two scoped data services and
 * a CORS policy open to any origin, header and method, then builds the request pipeline and blocks
 * while serving requests.
 */
using MockApi;
using MockApi.Service;
using MockApi.Service.ExcelReaderService;

internal class Program
{
    private static void Main(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        // Add services to the container.

        builder.Services.AddControllers();
        builder.Services.AddEndpointsApiExplorer();
        builder.Services.AddSwaggerGen();
        // Scoped registration gives each HTTP request its own service instances.
        builder.Services.AddScoped<IExcelReaderService, ExcelReaderService>();
        builder.Services.AddScoped<IManageDataService, ManageDataService>();
        builder.Services
            .AddCors(options =>
            {
                options.AddPolicy("CorsPolicy",
                    policyBuilder =>
                    {
                        policyBuilder
                            .AllowAnyOrigin()
                            .AllowAnyHeader()
                            .AllowAnyMethod();
                    });
            });
        var app = builder.Build();

        // Configure the HTTP request pipeline.
        app.UseSwagger();
        app.UseSwaggerUI();

        // The name must match the policy registered above, and CORS runs before controllers are
        // mapped so their responses carry the CORS headers.
        app.UseCors("CorsPolicy");
        app.UseHttpsRedirection();

        app.UseAuthorization();

        app.MapControllers();

        app.Run();
    }
}
