/*
 * Read-only services: records are listed with SettlingTankAlertRecordRequestDto filters and add a
 * day report, while alert records use plain paging; neither exposes create, update or delete.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.SettlingTank.Records.Dtos;

namespace Zalvotia.Ics.SettlingTank.Records;

public interface ISettlingTankRecordAppService : IReadOnlyAppService<SettlingTankRecordDto, Guid, SettlingTankAlertRecordRequestDto>
{
    Task<ListResultDto<SettlingTankRecordReportDto>> GetDayReportListAsync(SettlingTankRecordReportRequestDto input);
}

public interface ISettlingTankAlertRecordAppService : IReadOnlyAppService<SettlingTankAlertRecordDto, Guid, PagedAndSortedResultRequestDto>;
