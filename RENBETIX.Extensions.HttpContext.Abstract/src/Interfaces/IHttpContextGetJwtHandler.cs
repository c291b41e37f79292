namespace RENBETIX.Extensions.HttpContext.Abstract.Interfaces
{
    /// <summary>
    /// The JWT of the current request.
    /// </summary>
    public interface IHttpContextGetJwtHandler
    {
        string GetJwt();
    }
}
