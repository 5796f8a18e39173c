/*
 * Abstract base for the module's application services that sets the localization resource and
 * object-mapper context that derived services use.
 */
using Zalvotia.Ics.SettlingTank.Localization;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SettlingTank;

/* Inherit your application services from this class.
 */
public abstract class SettlingTankAppService : ApplicationService
{
    protected SettlingTankAppService()
    {
        LocalizationResource = typeof(SettlingTankResource);
        ObjectMapperContext = typeof(SettlingTankApplicationModule);
    }
}
