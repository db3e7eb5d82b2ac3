// Stand-in of the missing host framework: kinds of system key.
namespace ASK.Interface
{
    public enum KeyType
    {
        /// <summary>Key bound to the home WACN id.</summary>
        WACN,
        /// <summary>Key bound to the system id.</summary>
        SYSTEM,
    }
}
