/*
 * Declares three enums whose members are numbered from 0 in declaration order. DM100SetDimmingForm
 * relies on that order when it maps combo-box indexes to Dimming.
 */
namespace AutomatedScriptUtility.DM100_Commands
{
    public enum Dimming
    {
        manual,
        auto
    }
}

namespace AutomatedScriptUtility
{
    public enum CommStatus
    {
        Okay,
        NoCommunication
    }

    public enum Price
    {
        PriceChangeFailure,
        PriceChangeInProgress,
        PricesCurrent,
        PricesHaveNotBeenSet
    }
}
