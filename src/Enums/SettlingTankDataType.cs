/*
 * Reading kind; an unset DataType is HYONG_DI_DO, reported in the DO columns.
 */
namespace Zalvotia.Ics.SettlingTank.Enums;

public enum SettlingTankDataType
{
    HYONG_DI_DO,
    HYONG_DI_PH
}
