/*
 * Output and request shapes for measurement records, alert records and the day report.
 * SettlingTankAlertRecordRequestDto is the list input of the record service and adds optional
 * client and time filters to paging and sorting; the create and update alert types have no
 * members.
 */
using System;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.SettlingTank.Enums;

namespace Zalvotia.Ics.SettlingTank.Records.Dtos;

public class SettlingTankRecordDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }
    public DateTime ClientTime { get; set; }
    public SettlingTankDataType DataType { get; set; }
    public double Value { get; set; }
    public double Temperature { get; set; }
    public double Current { get; set; }
}

public class SettlingTankAlertRecordDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }
    public DateTime ClientTime { get; set; }
}

public class CreateSettlingTankAlertRecordDto;

public class UpdateSettlingTankAlertRecordDto;

public class SettlingTankAlertRecordRequestDto : PagedAndSortedResultRequestDto
{
    public Guid? ClientId { get; set; }
    public DateTime? StartTime { get; set; }
    public DateTime? EndTime { get; set; }
}

public class SettlingTankRecordReportRequestDto
{
    public Guid ClientId { get; set; }
    public DateTime StartTime { get; set; }
    public DateTime EndTime { get; set; }
}

/// <summary>
/// Tests expect one row per half hour of the window, readings rounded to one decimal, and null for
/// a kind with no reading in that half hour.
/// </summary>
public class SettlingTankRecordReportDto
{
    public DateTime Time { get; set; }
    public double? ValueDO { get; set; }
    public double? TemperatureDO { get; set; }
    public double? CurrentDO { get; set; }
    public double? ValuePH { get; set; }
    public double? TemperaturePH { get; set; }
    public double? CurrentPH { get; set; }
}
