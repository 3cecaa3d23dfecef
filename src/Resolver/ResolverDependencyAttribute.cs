using System;

namespace Common.Define.Services.Resolver;

/// <summary>
/// Names the services that must be resolved before the one it is put on.
/// </summary>
public sealed class ResolverDependencyAttribute : Attribute
{
    public ResolverDependencyAttribute(Type[] dependencies)
    {
        Dependencies = dependencies;
    }

    public Type[] Dependencies { get; }
}
