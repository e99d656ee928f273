// Stand-in for the Google Analytics v4 plug-in for Unity (the GoogleAnalyticsV4 tracker component and its
// EventHitBuilder). No network: each hit is written to the console log as one line starting with "analytics:".
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    private static void Hit(params object[] p_fields)
    {
        Debug.Log("analytics: " + string.Join(" ", p_fields));
    }

    public void StartSession()
    {
        Hit("session", "start");
    }

    public void LogScreen(string p_title)
    {
        Hit("screen", p_title);
    }

    /// <summary>
    /// A builder's event carries no value field.
    /// </summary>
    public void LogEvent(EventHitBuilder p_builder)
    {
        Hit("event", p_builder.eventCategory, p_builder.eventAction, p_builder.eventLabel);
    }

    public void LogEvent(string p_category, string p_action, string p_label, long p_value)
    {
        Hit("event", p_category, p_action, p_label, p_value);
    }

    public void LogTransaction(string p_transactionID, string p_affiliation, double p_revenue, double p_tax, double p_shipping)
    {
        Hit("transaction", p_transactionID, p_affiliation, p_revenue, p_tax, p_shipping);
    }

    public void LogTransaction(string p_transactionID, string p_affiliation, double p_revenue, double p_tax, double p_shipping, string p_currencyCode)
    {
        Hit("transaction", p_transactionID, p_affiliation, p_revenue, p_tax, p_shipping, p_currencyCode);
    }

    public void LogTiming(string p_timingCategory, long p_timingInterval, string p_timingName, string p_timingLabel)
    {
        Hit("timing", p_timingCategory, p_timingInterval, p_timingName, p_timingLabel);
    }
}

// The plug-in's event builder: holds an event's fields for LogEvent.
public class EventHitBuilder
{
    public string eventCategory = string.Empty;
    public string eventAction = string.Empty;
    public string eventLabel = string.Empty;

    public EventHitBuilder SetEventCategory(string p_category)
    {
        eventCategory = p_category;
        return this;
    }

    public EventHitBuilder SetEventAction(string p_action)
    {
        eventAction = p_action;
        return this;
    }

    public EventHitBuilder SetEventLabel(string p_label)
    {
        eventLabel = p_label;
        return this;
    }
}
