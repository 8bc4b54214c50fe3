namespace Branono {
	public class StorageFactory {
		
		// the folder of the <name>.json files: the working directory unless set
		public static string Folder = ".";
		
		public static IStorage createPersistentData(string name, bool autoLoad) {
			IStorage storage = new PersistentData(name);
			if (autoLoad) {
				storage.Load();
			}
			return storage;
		}
	}
}
