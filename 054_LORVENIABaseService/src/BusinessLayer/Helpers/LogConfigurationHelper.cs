/*
 * Converts log levels in both directions between the profile enumeration EnumLogLevel and
 * log4net's Level, as extension methods. Each of the eight named enum members maps to the log4net
 * level of the same name and back, and anything outside those eight falls back to Warn in either
 * direction.
 */
using log4net.Core;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Base.Service.BusinessLayer.Helpers
{
    public static class LogConfigurationHelper
    {
        /// <summary>
        /// Umwandlung eines EnumLogLevel (Profil) in ein log4net.Core.Level
        /// </summary>
        /// <param name="profilLogLevel">Profil-Enum-Wert</param>
        /// <returns>log4net.Core.Level</returns>
        public static log4net.Core.Level ProfilLogLevel2log4netLevel(this EnumLogLevel profilLogLevel)
        {
            // Every switch branch overwrites this value; an enum value that is none of the eight
            // members, such as an integer cast to EnumLogLevel, reaches the default and yields
            // Warn, not Debug.
            log4net.Core.Level retValue = log4net.Core.Level.Debug;

            switch (profilLogLevel)
            {
                case EnumLogLevel.Off:
                    retValue = Level.Off;
                    break;

                case EnumLogLevel.Info:
                    retValue = Level.Info;
                    break;

                case EnumLogLevel.Warn:
                    retValue = Level.Warn;
                    break;

                case EnumLogLevel.Error:
                    retValue = Level.Error;
                    break;

                case EnumLogLevel.Fatal:
                    retValue = Level.Fatal;
                    break;

                case EnumLogLevel.Trace:
                    retValue = Level.Trace;
                    break;

                case EnumLogLevel.All:
                    retValue = Level.All;
                    break;

                case EnumLogLevel.Debug:
                    retValue = Level.Debug;
                    break;
                default:
                    retValue = Level.Warn;
                    break;
            }

            return retValue;
        }
        /// <summary>
        /// Umwandlung eines log4net.Core.Level in einen EnumLogLevel (Profil)
        /// </summary>
        /// <param name="log4netLogLevel">log4net.Core.Level</param>
        /// <returns>Profil-Enum-Wert</returns>
        public static EnumLogLevel Log4netLevel2ProfilLogLevel(this log4net.Core.Level log4netLogLevel)
        {
            EnumLogLevel retValue;
            // The checks run in sequence and the first equal level wins; for example Level.Error
            // returns EnumLogLevel.Error, so converting Error to log4net and back returns Error
            // again.
            if (log4netLogLevel == Level.Off)
            {
                retValue = EnumLogLevel.Off;
            }
            else if (log4netLogLevel == Level.Info)
            {
                retValue = EnumLogLevel.Info;
            }
            else if (log4netLogLevel == Level.Warn)
            {
                retValue = EnumLogLevel.Warn;
            }
            else if (log4netLogLevel == Level.Error)
            {
                retValue = EnumLogLevel.Error;
            }
            else if (log4netLogLevel == Level.Fatal)
            {
                retValue = EnumLogLevel.Fatal;
            }
            else if (log4netLogLevel == Level.All)
            {
                retValue = EnumLogLevel.All;
            }
            else if (log4netLogLevel == Level.Debug)
            {
                retValue = EnumLogLevel.Debug;
            }
            else if (log4netLogLevel == Level.Trace)
            {
                retValue = EnumLogLevel.Trace;
            }
            else
            {
                // A level equal to none of the eight, such as a custom log4net level, maps to
                // Warn, so such levels do not survive a round trip.
                retValue = EnumLogLevel.Warn;
            }
            return retValue;
        }
    }
}
