/*
 * Passes game events to the analytics SDK's EventLog: time spent in a level, tries needed there
 * for three triangles, and a money skin purchase, with the numbers as named parameters.
 */
using AnalyticsSdk;
using UnityEngine;

/// <summary>
/// Отправка событий аналитики, ищется по тегу "Analytics"
/// </summary>
public class Analytics : MonoBehaviour
{
    public void AnalyticsTimeInLevels(int level, float seconds)
    {
        EventLog.LogEvent("time_in_level", new Parameter("level", level), new Parameter("seconds", seconds));
    }

    public void AnalyticsNeedTryForThreeTriangles(int level, int tries)
    {
        EventLog.LogEvent("tries_for_three_triangles", new Parameter("level", level), new Parameter("tries", tries));
    }

    public void AnalyticsBuyMoneySkin()
    {
        EventLog.LogEvent("buy_money_skin");
    }
}
