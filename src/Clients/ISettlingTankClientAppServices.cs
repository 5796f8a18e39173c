/*
 * Service contracts for clients and their verification and alarm settings; each inherits get,
 * paged list, create, update and delete keyed by Guid, taking the same DTO type as create and
 * update input.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.SettlingTank.Clients.Dtos;

namespace Zalvotia.Ics.SettlingTank.Clients;

/// <summary>
/// The list input carries a Sorting text such as "Name desc", SkipCount, and MaxResultCount, which
/// defaults to 10.
/// </summary>
public interface ISettlingTankClientAppService : ICrudAppService<SettlingTankClientDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateSettlingTankClientDto, CreateUpdateSettlingTankClientDto>
{
    Task<ListResultDto<SettlingTankClientDto>> GetAllListAsync();
}

public interface ISettlingTankClientVerificationSettingAppService : ICrudAppService<SettlingTankClientVerificationSettingDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateSettlingTankClientVerificationSettingDto, CreateUpdateSettlingTankClientVerificationSettingDto>;

public interface ISettlingTankClientAlarmSettingAppService : ICrudAppService<SettlingTankClientAlarmSettingDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateSettlingTankClientAlarmSettingDto, CreateUpdateSettlingTankClientAlarmSettingDto>;
