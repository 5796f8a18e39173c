/*
 * Measurement and alert record entities, each with a repository interface and an in-memory
 * repository holding rows for the life of the application. The record services expose no create,
 * so the tests insert through these repositories and read back through the services.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.SettlingTank.Enums;

namespace Zalvotia.Ics.SettlingTank.Records;

public class SettlingTankRecord : Entity<Guid>
{
    public Guid ClientId { get; set; }
    public DateTime ClientTime { get; set; }
    /// <summary>
    /// DataType decides whether Value, Temperature and Current go to the DO or the PH report
    /// columns.
    /// </summary>
    public SettlingTankDataType DataType { get; set; }
    public double Value { get; set; }
    public double Temperature { get; set; }
    public double Current { get; set; }
}

public interface ISettlingTankRecordRepository : IRepository<SettlingTankRecord, Guid>;

public class SettlingTankRecordRepository(IServiceProvider serviceProvider)
    : MemoryDbRepository<SettlingTankRecord, Guid>(serviceProvider), ISettlingTankRecordRepository;

public class SettlingTankAlertRecord : Entity<Guid>
{
    public Guid ClientId { get; set; }
    public DateTime ClientTime { get; set; }
}

public interface ISettlingTankAlertRecordRepository : IRepository<SettlingTankAlertRecord, Guid>;

public class SettlingTankAlertRecordRepository(IServiceProvider serviceProvider)
    : MemoryDbRepository<SettlingTankAlertRecord, Guid>(serviceProvider), ISettlingTankAlertRecordRepository;
