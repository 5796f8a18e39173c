/*
 * Client, verification-setting and alarm-setting entities, each with a repository interface and an
 * in-memory repository. The repositories are singleton dependencies that keep rows in a list, so
 * services and tests resolving them within one application share the same rows, and inserts assign
 * a new Guid when Id is unset.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.SettlingTank.Clients;

public class SettlingTankClient : Entity<Guid>
{
    public string? Name { get; set; }
}

public interface ISettlingTankClientRepository : IRepository<SettlingTankClient, Guid>;

public class SettlingTankClientRepository(IServiceProvider serviceProvider)
    : MemoryDbRepository<SettlingTankClient, Guid>(serviceProvider), ISettlingTankClientRepository;

public class SettlingTankClientVerificationSetting : Entity<Guid>
{
    /// <summary>
    /// ClientId is a plain value with no link to a client entity; the settings test stores a random
    /// one.
    /// </summary>
    public Guid ClientId { get; set; }
}

public interface ISettlingTankClientVerificationSettingRepository : IRepository<SettlingTankClientVerificationSetting, Guid>;

public class SettlingTankClientVerificationSettingRepository(IServiceProvider serviceProvider)
    : MemoryDbRepository<SettlingTankClientVerificationSetting, Guid>(serviceProvider), ISettlingTankClientVerificationSettingRepository;

public class SettlingTankClientAlarmSetting : Entity<Guid>
{
    public Guid ClientId { get; set; }
}

public interface ISettlingTankClientAlarmSettingRepository : IRepository<SettlingTankClientAlarmSetting, Guid>;

public class SettlingTankClientAlarmSettingRepository(IServiceProvider serviceProvider)
    : MemoryDbRepository<SettlingTankClientAlarmSetting, Guid>(serviceProvider), ISettlingTankClientAlarmSettingRepository;
