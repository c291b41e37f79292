/*
 * Defines string names for agent events and the argument classes that carry each event's data.
 * Every nested args class derives from EventManagerArgs, passes null to its base constructor and
 * sets its payload once at construction. Logon and password-change args hand their plain password
 * strings by reference to StringHelper.StringToSecureString and keep only the resulting
 * SecureString. SessionChangeInfo is the one serializable type here and compares by reason and
 * session id.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Security;
using DaldeLix.Common;
using DaldeLix.Common.Extensions;

namespace DaldeLix.Interfaces
{
    public static class AgentEvents
    {
        public const string CustomCommandEvent = "{B24549AD-2647-49B7-898F-A357F77F806C}";

        public const string PluginStatusChangedEvent = "{B8598F49-7E9A-4FE1-A930-A025CD60F538}";

        public const string PowerBroadcastEvent = "{0C8444C4-22DF-4C24-86DE-0198B828DEEF}";

        public const string SessionChangeEvent = "{B1F1608F-D309-4190-BDC0-80EBF85FD4BD}";

        public const string ShutdownEvent = "{C6A8D545-C650-4833-AEE1-354CD8F89116}";

        public const string UserLogon = "{13715602-6BA0-4FB0-B71C-5BC5318DCB92}";

        public const string UserPasswordChange = "{C86E5F48-BC0F-4103-8CF6-9E891BDF3FCD}";

        public const string UserProcessConnected = "{18B8E655-0F23-4B96-8E92-899282744E5A}";

        public class CustomCommandEventArgs : EventManagerArgs
        {
            public readonly int Command;

            public CustomCommandEventArgs(int command) : base(null)
            {
                Command = command;
            }
        }

        public class PluginStatusChangedEventArgs : EventManagerArgs
        {
            public ImmutableList<AgentPluginInfo> Info;

            public PluginStatusChangedEventArgs(List<AgentPluginInfo> info) : base(null)
            {
                // Copies the caller's list into a new immutable list, so later changes to that
                // list do not reach handlers; a null list throws when ToArray is called.
                Info = ImmutableList.Create(info.ToArray());
            }
        }

        public class PowerBroadcastEventArgs : EventManagerArgs
        {
            public readonly PowerBroadcastStatusChange Status;

            public PowerBroadcastEventArgs(PowerBroadcastStatusChange status) : base(null)
            {
                Status = status;
            }
        }

        [Serializable]
        public class SessionChangeInfo : IEquatable<SessionChangeInfo>
        {
            public SessionChangeEventType Reason { get; set; }

            public int SessionId { get; set; }

            #region IEquatable Implementation

            /// <summary>
            /// Two instances are equal when both Reason and SessionId match; the reference
            /// comparison is only a shortcut for the same object.
            /// </summary>
            public bool Equals(SessionChangeInfo other)
            {
                if (other == null)
                {
                    return false;
                }

                if (this == other)
                {
                    return true;
                }

                return Reason == other.Reason &&
                       SessionId == other.SessionId;
            }

            public override bool Equals(object obj)
            {
                // Requires the exact runtime type, so a subclass instance never equals a
                // SessionChangeInfo, even with the same values.
                if (obj == null || obj.GetType() != GetType())
                {
                    return false;
                }

                return Equals((SessionChangeInfo)obj);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // Multiplies the reason by 397 and XORs in the session id, and unchecked lets
                    // the product wrap instead of throwing. Example: SessionLogon (5) with session
                    // 2 gives 1985 ^ 2 = 1987.
                    return ((int)Reason * 397) ^ SessionId;
                }
            }

            #endregion
        }

        public class SessionChangeEventArgs : EventManagerArgs
        {
            public SessionChangeEventArgs(SessionChangeInfo info)
                : base(null)
            {
                Description = info;
            }
            public SessionChangeInfo Description { get; set; }
        }

        public class UserLogonEventArgs : EventManagerArgs
        {
            public readonly string Domain;

            public readonly SecureString Password;

            public readonly string UserName;
            public readonly string UserSid;

            /// <summary>
            /// The three-argument form leaves UserSid as an empty string; the four-argument form
            /// runs this constructor first and then overwrites it.
            /// </summary>
            public UserLogonEventArgs(string domain, string username, string password) : base(null)
            {
                Domain = domain;
                UserName = username;
                Password = StringHelper.StringToSecureString(ref password);
                UserSid = string.Empty;
            }

            public UserLogonEventArgs(string domain, string username, string password, string sid)
                : this(domain, username, password)
            {
                UserSid = sid;
            }
        }

        public class UserPasswordChangeEventArgs : EventManagerArgs
        {
            public readonly string Domain;

            public readonly SecureString NewPass;

            public readonly SecureString PrevPass;
            public readonly string UserName;

            public UserPasswordChangeEventArgs(string domain, string username, string newPass, string prevPass)
                : base(null)
            {
                Domain = domain;
                UserName = username;
                // Both passwords go through the same conversion, and only the SecureString copies
                // are stored.
                NewPass = StringHelper.StringToSecureString(ref newPass);
                PrevPass = StringHelper.StringToSecureString(ref prevPass);
            }
        }
    }
}
