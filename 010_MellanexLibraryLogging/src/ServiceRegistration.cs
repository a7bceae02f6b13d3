/*
 * Configures application logging in two steps that must both be called. AddMellanexLogging builds
 * the global Serilog logger, which writes to the console, daily log files, a PostgreSQL table and
 * optionally Seq. It then registers Serilog and ASP.NET Core HTTP logging in the service
 * container. UseMellanexLogging adds middleware that pushes the caller's name and id into the log
 * context. The user_name and user_id column writers then read those properties into their own
 * table columns.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Mellanex.Auth.Application.DTOs;
using Serilog;
using Serilog.AspNetCore;
using Serilog.Context;
using Serilog.Events;
using Serilog.Formatting.Json;
using Mellanex.Library.Logging.ColumnWriters;
using System.Security.Claims;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.HttpLogging;

namespace Mellanex.Library.Logging
{
    public static class ServiceRegistration
    {
        /// <summary>
        /// connectionString is the name of an entry read through GetConnectionString, not the
        /// connection text itself.
        /// </summary>
        public static void AddMellanexLogging(this IServiceCollection services, IConfiguration configuration,
            string schemaName = "log",
            string connectionString = "PostgreSQL",
            string logTable = "serilogs",
            LogEventLevel restrictedToMinimumLevel = LogEventLevel.Information,
            LogEventLevel restrictedToMinimumLevelDb = LogEventLevel.Warning)
        {
            // Keys are the table's column names; the two custom writers read the properties pushed
            // by the middleware in UseMellanexLogging.
            var columnWriters = new Dictionary<string, Serilog.Sinks.PostgreSQL.ColumnWriterBase>
            {
                {"message", new Serilog.Sinks.PostgreSQL.RenderedMessageColumnWriter(NpgsqlTypes.NpgsqlDbType.Text)},
                {"message_template", new Serilog.Sinks.PostgreSQL.MessageTemplateColumnWriter(NpgsqlTypes.NpgsqlDbType.Text)},
                {"level", new Serilog.Sinks.PostgreSQL.LevelColumnWriter(true, NpgsqlTypes.NpgsqlDbType.Varchar)},
                {"time_stamp", new Serilog.Sinks.PostgreSQL.TimestampColumnWriter(NpgsqlTypes.NpgsqlDbType.Timestamp)},
                {"exception", new Serilog.Sinks.PostgreSQL.ExceptionColumnWriter(NpgsqlTypes.NpgsqlDbType.Text)},
                {"log_event", new Serilog.Sinks.PostgreSQL.LogEventSerializedColumnWriter(NpgsqlTypes.NpgsqlDbType.Json)},
                {"user_name", new UsernameColumnWriter() },
                {"user_id", new UserIdColumnWriter() }
            };

            // Files roll daily and the newest 31 are kept; with rollOnFileSizeLimit false, a day's
            // file stops growing at 1 GB rather than rolling.
            var loggerConfiguration = new LoggerConfiguration()
                .WriteTo.Console(restrictedToMinimumLevel: restrictedToMinimumLevel)
                .WriteTo.File(path: $"logs/log-.txt", restrictedToMinimumLevel: restrictedToMinimumLevel,
                    outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                    rollingInterval: RollingInterval.Day,
                    fileSizeLimitBytes: 1_073_741_824, // 1 GB
                    rollOnFileSizeLimit: false,
                    shared: false,
                    retainedFileCountLimit: 31);

            // The table is created if absent. FromLogContext is required for pushed user
            // properties to reach the column writers. The overall Information floor means level
            // arguments below Information have no effect.
            loggerConfiguration
                .WriteTo.PostgreSQL(
                    connectionString: configuration.GetConnectionString(connectionString),
                    tableName: logTable,
                    columnOptions: columnWriters,
                    restrictedToMinimumLevel: restrictedToMinimumLevelDb,
                    needAutoCreateTable: true,
                    schemaName: schemaName)
                .Enrich.FromLogContext()
                .MinimumLevel.Information();

            // Seq is added only when the Seq:ServerURL setting exists.
            if (configuration["Seq:ServerURL"] != null)
            {
                loggerConfiguration.WriteTo.Seq(configuration["Seq:ServerURL"]!);
            }

            Log.Logger = loggerConfiguration.CreateLogger();

            // With no arguments, AddSerilog uses the static Log.Logger assigned just above, so
            // that assignment must come first.
            services.AddSerilog();

            services.AddHttpLogging(logging =>
            {
                logging.LoggingFields = HttpLoggingFields.All;
                // Adding sec-ch-ua lets its value be logged instead of redacted; bodies are logged
                // only up to 4096 bytes.
                logging.RequestHeaders.Add("sec-ch-ua");
                logging.MediaTypeOptions.AddText("application/javascript");
                logging.RequestBodyLogLimit = 4096;
                logging.ResponseBodyLogLimit = 4096;
            });
        }

        public static void UseMellanexLogging(this IApplicationBuilder app)
        {
            // context.User holds an identity only if authentication ran earlier in the pipeline;
            // otherwise both pushed properties are null.
            app.Use(async (context, next) =>
            {
                string? username = context.User?.Identity?.Name;

                string? userDataValue = context.User?.Claims?
                    .FirstOrDefault(c => c.Type == "http://schemas.microsoft.com/ws/2008/06/identity/claims/userdata")?.Value;

                // The userdata claim must hold JSON; malformed JSON makes Deserialize throw,
                // failing the request.
                ClaimUserDataDto? userData = userDataValue != null
                    ? JsonSerializer.Deserialize<ClaimUserDataDto>(userDataValue)
                    : null;

                string? userId = userData?.UserId;

                // Add properties to Serilog context
                LogContext.PushProperty("user_name", username);
                LogContext.PushProperty("user_id", userId);

                await next();
            });

            // Requests matched by static files end here, so the request logging and HTTP logging
            // registered after this never see them.
            app.UseStaticFiles();
            app.UseSerilogRequestLogging();
            app.UseHttpLogging();
        }
    }
}
