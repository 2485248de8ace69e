using System;

namespace LannoTro.GPFramework
{
    /// <summary>
    /// One user's session in the host: who is signed in, the user date, the company signed into
    /// and the system-wide currencies and messages.
    /// </summary>
    public abstract class GPSession : IDisposable
    {
        public abstract Company CurrentCompany { get; }

        public abstract User CurrentUser { get; }

        public abstract DateTime CurrentUserDate { get; }

        public abstract Currencies Currencies { get; }

        public abstract SystemErrorMessages SystemErrorMessages { get; }

        public virtual void Dispose()
        {
        }
    }

    public class User
    {
        private readonly string _id;

        public User(string id)
        {
            _id = id;
        }

        public string Id
        {
            get { return _id; }
        }
    }
}

namespace LannoTro.GPFramework
{
    /// <summary>
    /// Reads one of the host's own messages by its number.
    /// </summary>
    public delegate string GetMessageHandler(int number);

    /// <summary>
    /// The host's system messages by number.
    /// </summary>
    public class SystemErrorMessages
    {
        private readonly GetMessageHandler _getMessage;

        public SystemErrorMessages(GetMessageHandler getMessage)
        {
            _getMessage = getMessage;
        }

        public string this[int number]
        {
            get { return _getMessage(number); }
        }
    }
}
