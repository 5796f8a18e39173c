/*
 * Serves client verification settings through ABP's generic CRUD service, which provides get,
 * paged list, create, update and delete. Each operation is gated by the permission names declared
 * here, and the repository given to the constructor backs all of them.
 */
using System;
using System.Linq.Expressions;
using Zalvotia.Ics.SettlingTank.Clients.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.SettlingTank.Clients;

public class SettlingTankClientVerificationSettingAppService : CrudAppService<
    SettlingTankClientVerificationSetting,
    SettlingTankClientVerificationSettingDto,
    Guid,
    PagedAndSortedResultRequestDto,
    CreateUpdateSettlingTankClientVerificationSettingDto,CreateUpdateSettlingTankClientVerificationSettingDto>,
    ISettlingTankClientVerificationSettingAppService
{
    /// <summary>
    /// Reading one setting and listing settings share a permission; create, update and delete each
    /// need a separate child permission.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClientVerificationSetting";
    protected override string GetListPolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClientVerificationSetting";
    protected override string CreatePolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClientVerificationSetting.Create";
    protected override string UpdatePolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClientVerificationSetting.Update";
    protected override string DeletePolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClientVerificationSetting.Delete";

    /// <summary>
    /// Holds the repository under its specific interface, while the base class keeps it only as a
    /// generic repository.
    /// </summary>
    private readonly ISettlingTankClientVerificationSettingRepository _repository;

    /// <summary>
    /// The same repository is handed to the base class, which runs every inherited CRUD call
    /// against it.
    /// </summary>
    public SettlingTankClientVerificationSettingAppService( ISettlingTankClientVerificationSettingRepository repository)
        : base( repository)
    {
        _repository = repository;
    }
}
