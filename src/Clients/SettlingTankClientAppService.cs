/*
 * Serves settling tank clients through ABP's generic CRUD service, which supplies get, paged list,
 * create, update and delete behind the permission names below. It adds one unpaged list call that
 * uses the same list permission and mapping as the inherited list.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Zalvotia.Ics.SettlingTank.Clients.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.SettlingTank.Clients;

public class SettlingTankClientAppService : CrudAppService<
    SettlingTankClient,
    SettlingTankClientDto,
    Guid,
    PagedAndSortedResultRequestDto,
    CreateUpdateSettlingTankClientDto,CreateUpdateSettlingTankClientDto>,
    ISettlingTankClientAppService
{
    /// <summary>
    /// Reading one client and reading lists share a permission, while each write needs its own
    /// child permission.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClient";
    protected override string GetListPolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClient";
    protected override string CreatePolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClient.Create";
    protected override string UpdatePolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClient.Update";
    protected override string DeletePolicyName { get; set; } = "Ics.SettlingTank.SettlingTankClient.Delete";

    private readonly ISettlingTankClientRepository _repository;

    public SettlingTankClientAppService( ISettlingTankClientRepository repository)
        : base( repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// Returns every client with no paging or sorting, so the result grows with the table; an empty
    /// table gives an empty list.
    /// </summary>
    public async Task<ListResultDto<SettlingTankClientDto>> GetAllListAsync()
    {
        // Runs before the query, so a caller without the list permission fails without loading any
        // rows.
        await CheckGetListPolicyAsync();

        var list = await _repository.GetListAsync();

        return new ListResultDto<SettlingTankClientDto>(
            await MapToGetListOutputDtosAsync(list)
        );
    }
}
