/*
 * Serves raw tank readings read-only, filtering lists by client and time window, and builds a
 * report that buckets one client's readings into half-hour slots. The report queries the
 * repository once for the whole range and then scans that in-memory list for each slot, taking one
 * DO and one pH reading per slot.
 */
using Zalvotia.Ics.SettlingTank.Enums;
using Zalvotia.Ics.SettlingTank.Records.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SettlingTank.Records;

public class SettlingTankRecordAppService : ReadOnlyAppService<SettlingTankRecord, SettlingTankRecordDto, Guid, SettlingTankAlertRecordRequestDto>, ISettlingTankRecordAppService
{
    private readonly ISettlingTankRecordRepository _repository;
    protected override string? GetPolicyName { get; set; } = "Ics.SettlingTank.SettlingTankRecord";
    protected override string? GetListPolicyName { get; set; } = "Ics.SettlingTank.SettlingTankRecord";

    public SettlingTankRecordAppService(ISettlingTankRecordRepository repository)
        : base(repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// Each filter applies only when its field has a value, and both time bounds are inclusive
    /// here, while the report below excludes its end time.
    /// </summary>
    protected override async Task<IQueryable<SettlingTankRecord>> CreateFilteredQueryAsync(SettlingTankAlertRecordRequestDto input)
    {
        return (await base.CreateFilteredQueryAsync(input))
            .WhereIf(input.ClientId.HasValue, x => x.ClientId == input.ClientId)
            .WhereIf(input.StartTime.HasValue, x => x.ClientTime >= input.StartTime)
            .WhereIf(input.EndTime.HasValue, x => x.ClientTime <= input.EndTime);
    }

    public async Task<ListResultDto<SettlingTankRecordReportDto>> GetDayReportListAsync(SettlingTankRecordReportRequestDto input)
    {
        // The report does not go through the base list methods, so it checks the list permission
        // itself.
        await CheckGetListPolicyAsync();
        var startTime = input.StartTime;
        var endTime = input.EndTime;

        var queryable = await _repository.GetQueryableAsync();
        var list = await _repository.AsyncExecuter.ToListAsync(queryable.Where(x => x.ClientId == input.ClientId && x.ClientTime >= startTime && x.ClientTime < endTime));

        List<SettlingTankRecordReportDto> result = new List<SettlingTankRecordReportDto>();

        // From 00:00 to 02:00 the loop yields four rows: 00:00, 00:30, 01:00 and 01:30. A slot
        // with no readings still gives a row with only Time set, and an end not after the start
        // gives an empty list.
        var tempTime = input.StartTime;
        var diffTime = TimeSpan.FromMinutes(30);
        while (tempTime < endTime)
        {
            var dataArray = list.Where(x => x.ClientTime >= tempTime && x.ClientTime < tempTime.Add(diffTime));
            // When a slot holds several readings of one type, only the first in list order is
            // used.
            var doItem = dataArray.FirstOrDefault(x => x.DataType == SettlingTankDataType.HYONG_DI_DO);
            var phItem = dataArray.FirstOrDefault(x => x.DataType == SettlingTankDataType.HYONG_DI_PH);
            SettlingTankRecordReportDto data = new SettlingTankRecordReportDto();
            data.Time = tempTime;
            if (doItem != null)
            {
                data.ValueDO = FormatFloat1(doItem.Value);
                data.TemperatureDO = FormatFloat1(doItem.Temperature);
                data.CurrentDO = FormatFloat1(doItem.Current);
            }

            if (phItem != null)
            {
                data.ValuePH = FormatFloat1(phItem.Value);
                data.TemperaturePH = FormatFloat1(phItem.Temperature);
                data.CurrentPH = FormatFloat1(phItem.Current);
            }

            result.Add(data);

            tempTime = tempTime.Add(diffTime);
        }

        return new ListResultDto<SettlingTankRecordReportDto>(result);
    }

    private double FormatFloat1(double v)
    {
        // Rounds to one decimal through a scaled integer: 12.34 becomes 123.4, Convert.ToInt32
        // rounds that to 123, and dividing gives 12.3.
        return Convert.ToInt32(v * 10) / 10.0;
    }
}
