/// <summary>
/// Device ID request errors with explicit values 0 to 2, where UNKNOWN is 0 and the default.
/// </summary>
public enum YandexAppMetricaRequestDeviceIDError {
	UNKNOWN = 0,
	NETWORK = 1,
	INVALID_RESPONSE = 2	
}
