/*
 * Two empty ABP modules that declare no dependencies and configure nothing.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.SettlingTank;

public class SettlingTankDomainModule : AbpModule;

public class SettlingTankApplicationContractsModule : AbpModule;
