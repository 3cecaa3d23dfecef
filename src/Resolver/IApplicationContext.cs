namespace Common.Define.Services.Resolver;

/// <summary>
/// The application's context, resolved before the services that depend on it.
/// </summary>
public interface IApplicationContext : ISingletonResolvableObject
{
}
