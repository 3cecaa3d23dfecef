namespace Common.Define.Services.Resolver;

/// <summary>
/// Marks a service that is resolved once and shared.
/// </summary>
public interface ISingletonResolvableObject
{
}
