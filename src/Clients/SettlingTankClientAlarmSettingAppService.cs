/*
 * Provides create, read, update, delete and paged listing for client alarm settings through the
 * ABP CRUD base service, with one DTO type for both create and update input. The base class does
 * the repository work and mapping, while this class supplies the repository and the permission
 * names it checks before each operation.
 */
using Zalvotia.Ics.SettlingTank.Clients.Dtos;

using System;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SettlingTank.Clients;

public class SettlingTankClientAlarmSettingAppService : CrudAppService<SettlingTankClientAlarmSetting, SettlingTankClientAlarmSettingDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateSettlingTankClientAlarmSettingDto, CreateUpdateSettlingTankClientAlarmSettingDto>, ISettlingTankClientAlarmSettingAppService
{
    private readonly ISettlingTankClientAlarmSettingRepository _repository;
    /// <summary>
    /// Get and list share one permission, but create, update and delete each need their own child
    /// permission, so read access alone does not allow changes.
    /// </summary>
    protected override string? GetPolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClientAlarmSetting";
    protected override string? GetListPolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClientAlarmSetting";
    protected override string? CreatePolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClientAlarmSetting.Create";
    protected override string? UpdatePolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClientAlarmSetting.Update";
    protected override string? DeletePolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClientAlarmSetting.Delete";

    public SettlingTankClientAlarmSettingAppService(ISettlingTankClientAlarmSettingRepository repository)
        : base(repository)
    {
        _repository = repository;
    }
}
