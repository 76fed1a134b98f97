/*
 * Enumerates two report kinds; XLS is first, so it is the zero value a default ReportType takes.
 */
namespace Mileren.Edr.Client.Frames {
		public enum ReportType {
			XLS
			,RTF
		};
}
