/*
 * Weekly task award reply that reads no fields and keeps GResponse's empty OnReceive.
 */
using com.tellaren.legend.net.protocol;

public class WeeklyTaskGetAwardResponse : GResponse
{
}
