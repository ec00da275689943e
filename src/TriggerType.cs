/// <summary>
/// What an AITrigger does: Extra starts the AI train, StopTrigger stops it, CrosedTrigger turns the
/// signal green once the train's rear has passed.
/// </summary>
public enum TriggerType {
	Extra,
	StopTrigger,
	CrosedTrigger
}
