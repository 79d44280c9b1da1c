// Stand-in for the shared UI text resource of the ABP package Volo.Abp.UI, which NuGet does not serve here.
namespace Localization.Resources.AbpUi;

public class AbpUiResource
{
}
