// Stand-in for the AppMetrica (Yandex) plug-in: AppMetrica.Instance with the reports Analytics sends,
// YandexAppMetricaRevenue, and the YandexAppMetricaConfig type named by the plug-in's ConfigUpdateHandler
// (src/YandexAppMetricaConfig.cs). Each report is printed.
using UnityEngine;

public class AppMetrica
{
    public static AppMetrica Instance { get; } = new AppMetrica();

    public void ReportEvent(string message)
    {
        Debug.Log("AppMetrica: Event " + message);
    }

    public void ReportRevenue(YandexAppMetricaRevenue revenue)
    {
        Debug.Log("AppMetrica: Revenue " + revenue.Price + " " + revenue.Currency);
    }
}

public class YandexAppMetricaRevenue
{
    public decimal Price;
    public string Currency;

    public YandexAppMetricaRevenue(decimal price, string currency)
    {
        Price = price;
        Currency = currency;
    }
}

public struct YandexAppMetricaConfig
{
}
