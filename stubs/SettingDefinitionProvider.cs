// Stand-in for SettingDefinitionProvider and ISettingDefinitionContext of Volo.Abp.Settings,
// which the registry does not serve.
namespace Volo.Abp.Settings;

public interface ISettingDefinitionContext
{
}

public abstract class SettingDefinitionProvider
{
    public abstract void Define(ISettingDefinitionContext context);
}
