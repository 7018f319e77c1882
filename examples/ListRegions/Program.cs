using System;
using GeoLoader.Business.Loaders;

// Prints the regions of the country whose id is the first argument, one "Id<TAB>Name" a line.
foreach (var region in new RegionLoader().List(int.Parse(args[0])))
  Console.WriteLine(String.Format("{0}\t{1}", region.Id, region.Name));
