/*
 * A key on the shared dispatcher; PlayerDataTests expects one PUSH for each save of user data.
 */
namespace Branono.Services {
	public enum CloudEvent {
		PUSH
	}
}
