/*
 * Contract for sending one POST request and getting back an HttpResponse.
 */
namespace Xbp2NetService
{
    public interface IHttpClient
    {
        HttpResponse Post(string url, string authorization, string contentType, string content);
    }
}
