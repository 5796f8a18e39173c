/*
 * Empty class; any use of it rests on its type alone.
 */
namespace Zalvotia.Ics.SettlingTank.Localization;

public class SettlingTankResource;
