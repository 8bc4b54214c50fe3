/*
 * An interface with no members, which CloudUserData implements.
 */
namespace Branono.Services {
	public interface ICloudUserData {
	}
}
