/*
 * Serves alert records read-only: the ABP read-only base class handles lookup by Guid and paged,
 * sorted listing, and this class supplies the repository and one permission name checked for both.
 */
using Zalvotia.Ics.SettlingTank.Records.Dtos;
using System;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SettlingTank.Records;

public class SettlingTankAlertRecordAppService : ReadOnlyAppService<SettlingTankAlertRecord, SettlingTankAlertRecordDto, Guid, PagedAndSortedResultRequestDto>, ISettlingTankAlertRecordAppService
{
    private readonly ISettlingTankAlertRecordRepository _repository;
    protected override string? GetPolicyName { get; set; } = "Ics.SettlingTank.SettlingTankAlertRecord";
    protected override string? GetListPolicyName { get; set; } = "Ics.SettlingTank.SettlingTankAlertRecord";

    public SettlingTankAlertRecordAppService(ISettlingTankAlertRecordRepository repository)
        : base(repository)
    {
        _repository = repository;
    }
}
