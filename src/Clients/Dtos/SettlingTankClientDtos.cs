/*
 * Client and client-setting data shapes: the output types carry the Guid Id from EntityDto, while
 * the create-update inputs have none, and the service contracts use each input for both create and
 * update.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SettlingTank.Clients.Dtos;

public class SettlingTankClientDto : EntityDto<Guid>
{
    public string? Name { get; set; }
}

public class CreateUpdateSettlingTankClientDto
{
    public string? Name { get; set; }
}

public class SettlingTankClientVerificationSettingDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }
    public string? ClientName { get; set; }
}

public class CreateUpdateSettlingTankClientVerificationSettingDto
{
    public Guid ClientId { get; set; }
}

public class SettlingTankClientAlarmSettingDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }
}

public class CreateUpdateSettlingTankClientAlarmSettingDto
{
    public Guid ClientId { get; set; }
}
