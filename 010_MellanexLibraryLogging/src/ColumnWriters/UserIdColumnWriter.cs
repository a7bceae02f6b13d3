/*
 * Reads the "user_id" property from a Serilog event and writes it, without quotes, into a varchar
 * column of the PostgreSQL log table.
 */
using NpgsqlTypes;
using Serilog.Events;
using Serilog.Sinks.PostgreSQL;

namespace Mellanex.Library.Logging.ColumnWriters
{
    public class UserIdColumnWriter : ColumnWriterBase
    {
        public UserIdColumnWriter() : base(NpgsqlDbType.Varchar)
        {
        }

        public override object GetValue(LogEvent logEvent, IFormatProvider? formatProvider = null)
        {
            var property = logEvent.Properties.FirstOrDefault(p => p.Key == "user_id");

            // A missing property gives a default pair whose Value is null, so the column gets
            // null.
            return property.Value?.ToString("l", formatProvider);
        }
    }
}
