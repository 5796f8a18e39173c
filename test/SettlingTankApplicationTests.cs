/*
 * xUnit tests that build an application per test instance, grant a set of permission names, and
 * drive the app services and in-memory repositories. The class also registers itself as the
 * distributed handler for deleted-client events, so the repository's publish step stores the
 * deleted payload in _deleted for the event test to read. Record tests insert through the
 * repositories, then read back through the services, checking client and time filtering, the
 * half-hour day report, permission refusal and event delivery.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Entities.Events.Distributed;
using Volo.Abp.EventBus.Distributed;
using Xunit;
using Zalvotia.Ics.SettlingTank.Clients;
using Zalvotia.Ics.SettlingTank.Clients.Etos;
using Zalvotia.Ics.SettlingTank.Enums;
using Zalvotia.Ics.SettlingTank.Records;

namespace Zalvotia.Ics.SettlingTank.Tests;

public class SettlingTankApplicationTests : IDistributedEventHandler<EntityDeletedEto<SettlingTankClientEto>>
{
    /// <summary>
    /// Fixed base for ClientTime; the shared records sit 40 and 70 minutes after it.
    /// </summary>
    private static readonly DateTime Start = new(2026, 1, 1, 10, 0, 0);
    private readonly IAbpApplicationWithInternalServiceProvider _application;
    /// <summary>
    /// Set by the handler below when a client delete event arrives; null until then.
    /// </summary>
    private SettlingTankClientEto? _deleted;

    public SettlingTankApplicationTests()
    {
        // xUnit creates a new instance for each test, so each test gets its own application and
        // empty repositories, and the handler registered here is that same instance.
        _application = AbpApplicationFactory.Create<SettlingTankApplicationModule>(options =>
            options.Services.AddSingleton<IDistributedEventHandler<EntityDeletedEto<SettlingTankClientEto>>>(this));
        _application.Initialize();
        // Grants 5 × 4 = 20 names; the empty action yields the bare name, such as
        // Ics.SettlingTank.SettlingTankRecord, which the permission test shows the day report
        // needs.
        Get<PermissionChecker>().Granted.UnionWith(
            from entity in new[] { "Client", "ClientVerificationSetting", "ClientAlarmSetting", "Record", "AlertRecord" }
            from action in new[] { "", ".Create", ".Update", ".Delete" }
            select $"Ics.SettlingTank.SettlingTank{entity}{action}");
    }

    private T Get<T>() where T : notnull => _application.ServiceProvider.GetRequiredService<T>();

    /// <summary>
    /// Task.FromResult wraps the assignment, so the payload is stored and the task completes at
    /// once.
    /// </summary>
    Task IDistributedEventHandler<EntityDeletedEto<SettlingTankClientEto>>.HandleEventAsync(EntityDeletedEto<SettlingTankClientEto> eventData) =>
        Task.FromResult(_deleted = eventData.Entity);

    [Fact]
    public async Task Clients_are_created_updated_listed_and_deleted()
    {
        var clients = Get<ISettlingTankClientAppService>();
        var client = await clients.CreateAsync(new() { Name = "A" });
        await clients.CreateAsync(new() { Name = "C" });
        // Update maps the input onto the stored entity, changing A to B in place.
        await clients.UpdateAsync(client.Id, new() { Name = "B" });
        Assert.Equal("B", (await clients.GetAsync(client.Id)).Name);
        // With names B and C, "Name desc" puts C first and MaxResultCount 1 keeps only it, while
        // TotalCount is 2 because it is counted before paging.
        var page = await clients.GetListAsync(new() { Sorting = "Name desc", MaxResultCount = 1 });
        Assert.Equal((2, "C"), (page.TotalCount, page.Items.Single().Name));
        // Removing B leaves C as the only client.
        await clients.DeleteAsync(client.Id);
        Assert.Equal("C", (await clients.GetAllListAsync()).Items.Single().Name);
    }

    [Fact]
    public async Task Settings_are_created_and_read_back()
    {
        // A random client id with no client behind it; the settings store it as given.
        var clientId = Guid.NewGuid();
        var verificationSettings = Get<ISettlingTankClientVerificationSettingAppService>();
        var alarmSettings = Get<ISettlingTankClientAlarmSettingAppService>();
        var verificationSetting = await verificationSettings.CreateAsync(new() { ClientId = clientId });
        await alarmSettings.CreateAsync(new() { ClientId = clientId });
        Assert.Equal(clientId, (await verificationSettings.GetAsync(verificationSetting.Id)).ClientId);
        // new() uses default paging, SkipCount 0 and MaxResultCount 10, which is enough to list
        // the single alarm setting.
        Assert.Equal(clientId, (await alarmSettings.GetListAsync(new())).Items.Single().ClientId);
    }

    [Fact]
    public async Task Alert_records_are_read_back()
    {
        // Inserted through the repository because the alert service is read-only; the repository
        // fills in the Guid Id.
        var alertRecord = await Get<ISettlingTankAlertRecordRepository>().InsertAsync(new() { ClientTime = Start });
        var alertRecords = Get<ISettlingTankAlertRecordAppService>();
        Assert.Equal(Start, (await alertRecords.GetAsync(alertRecord.Id)).ClientTime);
        Assert.Single((await alertRecords.GetListAsync(new())).Items);
    }

    private async Task<Guid> AddRecordsAsync()
    {
        var clientId = Guid.NewGuid();
        var records = Get<ISettlingTankRecordRepository>();
        // A DO reading 40 minutes after Start with Value 7.26 and Temperature 20.04, then a PH
        // reading at 70 minutes for the same client, then one at 70 minutes with no ClientId set.
        await records.InsertAsync(new() { ClientId = clientId, ClientTime = Start.AddMinutes(40), Value = 7.26, Temperature = 20.04 });
        await records.InsertAsync(new() { ClientId = clientId, ClientTime = Start.AddMinutes(70), DataType = SettlingTankDataType.HYONG_DI_PH, Value = 6.84 });
        await records.InsertAsync(new() { ClientTime = Start.AddMinutes(70) });
        return clientId;
    }

    [Fact]
    public async Task Records_are_filtered_by_client_and_start_time()
    {
        var clientId = await AddRecordsAsync();
        // StartTime one hour after Start drops the 40-minute record, and the client filter drops
        // the record without a ClientId, leaving the 6.84 PH reading.
        var page = await Get<ISettlingTankRecordAppService>().GetListAsync(new() { ClientId = clientId, StartTime = Start.AddHours(1) });
        Assert.Equal(6.84, page.Items.Single().Value);
    }

    [Fact]
    public async Task Day_report_has_half_hour_rows_with_readings_to_one_decimal()
    {
        var clientId = await AddRecordsAsync();
        // A two-hour window from Start gives four half-hour rows: Start, +0.5h, +1h and +1.5h,
        // whether or not they hold readings.
        var rows = (await Get<ISettlingTankRecordAppService>().GetDayReportListAsync(new() { ClientId = clientId, StartTime = Start, EndTime = Start.AddHours(2) })).Items;
        Assert.Equal((4, Start.AddHours(1.5)), (rows.Count, rows[3].Time));
        // Row 0 is empty; row 1 holds the 40-minute DO reading, with 7.26 and 20.04 rounded to 7.3
        // and 20.0, and no PH; row 2 holds the 70-minute PH 6.84 as 6.8; row 3 holds nothing.
        Assert.Equal((null, 7.3, 20.0, null, 6.8, null), (rows[0].ValueDO, rows[1].ValueDO, rows[1].TemperatureDO, rows[1].ValuePH, rows[2].ValuePH, rows[3].ValuePH));
    }

    [Fact]
    public async Task A_call_without_its_permission_is_refused()
    {
        // The delete checks its policy before any lookup, so the random id never reaches the
        // repository, and the authorization error is raised instead of a not-found one.
        Get<PermissionChecker>().Granted.ExceptWith(["Ics.SettlingTank.SettlingTankClient.Delete", "Ics.SettlingTank.SettlingTankRecord"]);
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => Get<ISettlingTankClientAppService>().DeleteAsync(Guid.NewGuid()));
        await Assert.ThrowsAsync<AbpAuthorizationException>(() => Get<ISettlingTankRecordAppService>().GetDayReportListAsync(new()));
    }

    [Fact]
    public async Task Deleting_a_client_hands_its_deleted_event_to_the_handlers()
    {
        var clients = Get<ISettlingTankClientAppService>();
        // PublishAsync reaches handlers only when client entities are among the auto event
        // selectors and have an Eto mapping; without both, _deleted stays null and this assertion
        // fails.
        await clients.DeleteAsync((await clients.CreateAsync(new() { Name = "A" })).Id);
        Assert.Equal("A", _deleted?.Name);
    }
}
