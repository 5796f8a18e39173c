/*
 * Starts the application, grants each command-line argument as a permission name, creates one
 * client per line of standard input, then prints the id and name of every listed client.
 */
#:project ../src/SettlingTank.csproj
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Authorization;
using Zalvotia.Ics.SettlingTank;
using Zalvotia.Ics.SettlingTank.Clients;
using Zalvotia.Ics.SettlingTank.Clients.Dtos;

using var application = await AbpApplicationFactory.CreateAsync<SettlingTankApplicationModule>();
await application.InitializeAsync();
application.ServiceProvider.GetRequiredService<PermissionChecker>().Granted.UnionWith(args);
var clients = application.ServiceProvider.GetRequiredService<ISettlingTankClientAppService>();
// ReadLine gives null only at end of input, so blank lines still create clients with an empty
// name.
for (string? name; (name = Console.ReadLine()) != null;)
{
    await clients.CreateAsync(new CreateUpdateSettlingTankClientDto { Name = name });
}
foreach (var client in (await clients.GetAllListAsync()).Items)
{
    Console.WriteLine($"{client.Id} {client.Name}");
}
