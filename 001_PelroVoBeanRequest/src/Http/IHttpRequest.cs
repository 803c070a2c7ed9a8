namespace ObteniaClient.Http
{
    /// <summary>
    /// A request that the client sends: its API path and its HTTP parameters.
    /// </summary>
    public interface IHttpRequest
    {
        HttpParamers GetHttpParamers();

        string GetRequestPath();
    }
}
