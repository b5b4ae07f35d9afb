/*
 * Lists HTTP authentication schemes; Unknown comes first, so it is the default value.
 */
namespace BestHTTP.Authentication
{
    public enum AuthenticationTypes
    {
        Unknown,
        Basic,
        Digest
    }
}
