/*
 * Wires up the application layer. It registers AutoMapper as the object mapper with this module's
 * profiles, validated, and has ABP publish distributed entity events when clients and verification
 * settings change. The modules it depends on are initialized before it.
 */
using Zalvotia.Ics.MessageCenter;
using Zalvotia.Ics.SettlingTank.Clients.Etos;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Volo.Abp.Domain.Entities.Events.Distributed;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.SettlingTank;

[DependsOn(typeof(SettlingTankDomainModule))]
[DependsOn(typeof(SettlingTankApplicationContractsModule))]
[DependsOn(typeof(AbpDddApplicationModule))]
[DependsOn(typeof(AbpAutoMapperModule))]
[DependsOn(typeof(MessageCenterApplicationModule))]
public class SettlingTankApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<SettlingTankApplicationModule>();
        // validate: true makes mismatched profile maps fail when the maps are configured rather
        // than when a mapping is first used.
        Configure<AbpAutoMapperOptions>(options => { options.AddMaps<SettlingTankApplicationModule>(validate: true); });

        Configure<AbpDistributedEntityEventOptions>(options =>
        {
            options.AutoEventSelectors.Add<Clients.SettlingTankClientVerificationSetting>();
            // Each selector is paired with an Eto mapping, so the published event carries the Eto
            // built by the profile's entity-to-Eto map.
            options.EtoMappings.Add<Clients.SettlingTankClientVerificationSetting, SettlingTankClientVerificationSettingEto>();

            options.AutoEventSelectors.Add<Clients.SettlingTankClient>();
            options.EtoMappings.Add<Clients.SettlingTankClient, SettlingTankClientEto>();
        });
    }
}
