/*
 * Instance lifetimes MPDCContainer applies: a new instance per Get, or one shared instance.
 */
namespace MPDC.Container
{
    public enum Lifetime
    {
        Transient,
        Singleton
    }
}
