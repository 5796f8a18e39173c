/*
 * Registers AutoMapper maps between the module's entities, their DTOs and their event transfer
 * objects. Maps from create/update DTOs use MemberList.None, which skips member validation for
 * them. The entity-to-DTO and entity-to-Eto maps are checked against their destination members
 * when the module turns validation on.
 */
using AutoMapper;
using Zalvotia.Ics.SettlingTank.Clients;
using Zalvotia.Ics.SettlingTank.Clients.Dtos;
using Zalvotia.Ics.SettlingTank.Clients.Etos;
using Zalvotia.Ics.SettlingTank.Records;
using Zalvotia.Ics.SettlingTank.Records.Dtos;
using Zalvotia.Ics.SettlingTank.Records.Etos;

namespace Zalvotia.Ics.SettlingTank
{
    public class SettlingTankApplicationAutoMapperProfile : Profile
    {
        public SettlingTankApplicationAutoMapperProfile()
        {
            CreateMap<SettlingTankClient, SettlingTankClientDto>();
            CreateMap<SettlingTankClient, SettlingTankClientEto>();
            CreateMap<CreateUpdateSettlingTankClientDto, SettlingTankClient>(MemberList.None);

            CreateMap<SettlingTankRecord, SettlingTankRecordDto>();
            CreateMap<SettlingTankRecord, SettlingTankRecordEto>();

            // ClientName is ignored so that validation does not need a source for it. It keeps its
            // default value unless code sets it after mapping.
            CreateMap<SettlingTankClientVerificationSetting, SettlingTankClientVerificationSettingDto>()
                .ForMember(x => x.ClientName, options => options.Ignore());
            CreateMap<SettlingTankClientVerificationSetting, SettlingTankClientVerificationSettingEto>();
            CreateMap<CreateUpdateSettlingTankClientVerificationSettingDto, SettlingTankClientVerificationSetting>(MemberList.None);

            CreateMap<SettlingTankClientAlarmSetting, SettlingTankClientAlarmSettingDto>();
            CreateMap<CreateUpdateSettlingTankClientAlarmSettingDto, SettlingTankClientAlarmSetting>(MemberList.None);

            CreateMap<SettlingTankAlertRecord, SettlingTankAlertRecordDto>();
            // Alert records have separate create and update input maps, while the other entities
            // here share one DTO for both.
            CreateMap<CreateSettlingTankAlertRecordDto, SettlingTankAlertRecord>(MemberList.None);
            CreateMap<UpdateSettlingTankAlertRecordDto, SettlingTankAlertRecord>(MemberList.None);
            CreateMap<SettlingTankAlertRecord, SettlingTankAlertRecordEto>();
        }
    }
}
