// Stand-in for the product's MessageCenter module, which is not in this code: an empty module.
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.MessageCenter;

public class MessageCenterApplicationModule : AbpModule;
