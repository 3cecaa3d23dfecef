/*
 * Singleton factory that opens a setup browser or a web cart for an affiliate, by default
 * "armavir".
 */
using Common.Define.Services.Resolver;

namespace Common.Define.Services.Evrenor.WebParsers;

public interface IEvrenorWebParserFactory : ISingletonResolvableObject
{
    void OpenBrowserForSetup(string affiliate = "armavir");

    IEvrenorWebCart OpenCart(string affiliate = "armavir");
}
