/*
 * Decides whether a day of the week falls in a schedule string and whether a message holds the
 * dynamic content marker. The schedule is parsed into a dictionary keyed by DayOfWeek, where only
 * the presence of a key matters.
 */
using Braroro.Elvovia.TC.EmpathMessageTasks.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Braroro.Elvovia.TC.Libs.Abstractions.Rest;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using System.Collections.Generic;
using System;

namespace Braroro.Elvovia.TC.EmpathMessageTasks.Common
{
    public class Check : ICheck
    {
        public Check()
        {
        }

        /// <summary>
        /// True only when the parsed schedule has the day. For "1-3,5", Monday through Wednesday
        /// and Friday match, since DayOfWeek counts Sunday as 0.
        /// </summary>
        public bool CheckValidityDayOfWeek(string weekDays, DayOfWeek dayOfWeek)
        {
            return ParseWeekDay(weekDays).ContainsKey(dayOfWeek);
        }

        public bool HasDynamicContent(string message)
        {
            return message.Contains(Constants.StartDynamicContent);
        }

        private Dictionary<DayOfWeek, bool> ParseWeekDay(string weekday)
        {
            Dictionary<DayOfWeek, bool> days = new Dictionary<DayOfWeek, bool>();
            try
            {
                if (weekday == "")
                {
                    return days;
                };

                //every day contains all the days of week
                if (weekday == "*")
                {
                    for (int i = 0; i < 7; i++)
                    {
                        days[(DayOfWeek)i] = true;
                    }
                    return days;
                };

                string[] split = weekday.Split(',');
                foreach (string itemSplit in split)
                {
                    string[] innerSplit = itemSplit.Split('-');
                    // An item is either one number or a "start-end" range. "5-2" adds nothing
                    // because the loop never runs, and 9 becomes a key that no real day matches.
                    if (innerSplit.Length == 1)
                    {
                        days[(DayOfWeek)int.Parse(innerSplit[0])] = true;
                    }
                    else
                    {
                        int start = int.Parse(innerSplit[0]);
                        int end = int.Parse(innerSplit[1]);

                        for (int i = start; i <= end; i++)
                        {
                            days[(DayOfWeek)i] = true;
                        }
                    }

                }

                return days;

            }
            catch (Exception ex)
            {
                // A bad item such as "1,x" discards what was already added, so the schedule
                // matches no day. A null schedule ends here too.
                days = new Dictionary<DayOfWeek, bool>();
                return days;
            }

        }
    }
}
