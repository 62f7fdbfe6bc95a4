// Stand-in for the maker's shared library: general abstractions (clock, date ranges, timers,
// logging, config sections).
using System;

namespace Braroro.Elvovia.TC.Libs.Abstractions
{
    /// <summary>The current time, in UTC.</summary>
    public static class Clock
    {
        public static DateTime Now => DateTime.UtcNow;
    }

    /// <summary>A closed range of dates.</summary>
    public class DateRange
    {
        public DateTime From { get; }
        public DateTime To { get; }

        public DateRange(DateTime from, DateTime to)
        {
            From = from;
            To = to;
        }
    }
}

namespace Braroro.Elvovia.TC.Libs.Abstractions.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>True when the date lies within the range, both ends included.</summary>
        public static bool InRange(this DateTime date, DateRange range) => date >= range.From && date <= range.To;
    }
}

namespace Braroro.Elvovia.TC.Libs.Abstractions.Util
{
    /// <summary>Timer settings: the delay before the first tick and the period between ticks.</summary>
    public class TimerOptions
    {
        public TimeSpan DueTime { get; set; }
        public TimeSpan Period { get; set; }
    }
}

namespace Braroro.Elvovia.TC.Libs.Abstractions.Logging
{
    /// <summary>Writes every level to the console.</summary>
    public static class Logger
    {
        private static readonly object sync = new object();

        public static void Debug(string message) => Write("DEBUG", message);
        public static void Info(string message) => Write("INFO", message);
        public static void Warn(string message) => Write("WARN", message);
        public static void Error(string message) => Write("ERROR", message);
        public static void Error(Exception ex) => Write("ERROR", ex?.ToString());

        private static void Write(string level, string message)
        {
            lock (sync)
            {
                Console.WriteLine($"{DateTime.UtcNow:O} {level} {message}");
            }
        }
    }
}

namespace Braroro.Elvovia.TC.Libs.Abstractions.Config
{
    /// <summary>Names the settings section that a config class is bound to.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigSection : Attribute
    {
        public string Name { get; }

        public ConfigSection(string name)
        {
            Name = name;
        }
    }
}
