/*
 * The HTTP request methods; Get comes first, so it is the default value.
 */
namespace BestHTTP
{
    public enum HTTPMethods
    {
        Get, Head, Post, Put, Delete, Patch
    };
}
