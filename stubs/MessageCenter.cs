// Stand-in for the product's MessageCenter module.
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.MessageCenter;

public class MessageCenterApplicationModule : AbpModule;
