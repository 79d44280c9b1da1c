// Stand-in for the localization options of the ABP package Volo.Abp.Localization, which NuGet does not serve
// here: it keeps each resource type with the resource types it falls back to.
namespace Volo.Abp.Localization;

public class AbpLocalizationOptions
{
    public LocalizationResourceDictionary Resources { get; } = new();
}

public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
{
    public LocalizationResource Get<TResource>()
    {
        if (!TryGetValue(typeof(TResource), out var resource))
        {
            this[typeof(TResource)] = resource = new LocalizationResource(typeof(TResource));
        }

        return resource;
    }
}

public class LocalizationResource
{
    public Type ResourceType { get; }

    public List<Type> BaseResourceTypes { get; } = new();

    public LocalizationResource(Type resourceType)
    {
        ResourceType = resourceType;
    }

    public LocalizationResource AddBaseTypes(params Type[] types)
    {
        BaseResourceTypes.AddRange(types.Except(BaseResourceTypes));
        return this;
    }
}
