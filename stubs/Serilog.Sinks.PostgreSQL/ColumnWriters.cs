// Stand-in for the column writers of the Serilog.Sinks.PostgreSQL package (not served here): only the ones 010 uses.
using NpgsqlTypes;
using Serilog.Events;
using Serilog.Formatting.Json;

namespace Serilog.Sinks.PostgreSQL;

public abstract class ColumnWriterBase(NpgsqlDbType dbType)
{
    public NpgsqlDbType DbType { get; } = dbType;

    public abstract object GetValue(LogEvent logEvent, IFormatProvider? formatProvider = null);

    internal string SqlTuru() => DbType switch
    {
        NpgsqlDbType.Varchar => "character varying",
        NpgsqlDbType.Timestamp => "timestamp without time zone",
        NpgsqlDbType.TimestampTz => "timestamp with time zone",
        _ => DbType.ToString().ToLowerInvariant()
    };
}

public class RenderedMessageColumnWriter(NpgsqlDbType dbType = NpgsqlDbType.Text) : ColumnWriterBase(dbType)
{
    public override object GetValue(LogEvent logEvent, IFormatProvider? formatProvider = null) => logEvent.RenderMessage(formatProvider);
}

public class MessageTemplateColumnWriter(NpgsqlDbType dbType = NpgsqlDbType.Text) : ColumnWriterBase(dbType)
{
    public override object GetValue(LogEvent logEvent, IFormatProvider? formatProvider = null) => logEvent.MessageTemplate.Text;
}

public class LevelColumnWriter(bool renderAsText = false, NpgsqlDbType dbType = NpgsqlDbType.Integer) : ColumnWriterBase(dbType)
{
    public override object GetValue(LogEvent logEvent, IFormatProvider? formatProvider = null)
        => renderAsText ? logEvent.Level.ToString() : (int)logEvent.Level;
}

public class TimestampColumnWriter(NpgsqlDbType dbType = NpgsqlDbType.TimestampTz) : ColumnWriterBase(dbType)
{
    public override object GetValue(LogEvent logEvent, IFormatProvider? formatProvider = null)
        => DbType == NpgsqlDbType.Timestamp ? logEvent.Timestamp.DateTime : logEvent.Timestamp.UtcDateTime;
}

public class ExceptionColumnWriter(NpgsqlDbType dbType = NpgsqlDbType.Text) : ColumnWriterBase(dbType)
{
    public override object GetValue(LogEvent logEvent, IFormatProvider? formatProvider = null) => logEvent.Exception?.ToString()!;
}

public class LogEventSerializedColumnWriter(NpgsqlDbType dbType = NpgsqlDbType.Jsonb) : ColumnWriterBase(dbType)
{
    public override object GetValue(LogEvent logEvent, IFormatProvider? formatProvider = null)
    {
        var yazici = new StringWriter();
        new JsonFormatter(formatProvider: formatProvider).Format(logEvent, yazici);
        return yazici.ToString();
    }
}
