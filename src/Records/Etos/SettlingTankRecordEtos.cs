/*
 * Two memberless event types, one for records and one for alert records.
 */
namespace Zalvotia.Ics.SettlingTank.Records.Etos;

public class SettlingTankRecordEto;

public class SettlingTankAlertRecordEto;
