/*
 * Event payloads for clients and verification settings; tests receive SettlingTankClientEto on
 * client deletion.
 */
using System;

namespace Zalvotia.Ics.SettlingTank.Clients.Etos;

public class SettlingTankClientEto
{
    public Guid Id { get; set; }
    public string? Name { get; set; }
}

public class SettlingTankClientVerificationSettingEto
{
    public Guid Id { get; set; }
    public Guid ClientId { get; set; }
}
