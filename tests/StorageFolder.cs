using System.IO;
using Branono;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test keeps its data files in a new folder of its own.
public class StorageFolder {
	
	public StorageFolder() {
		StorageFactory.Folder = Directory.CreateTempSubdirectory().FullName;
	}
}
