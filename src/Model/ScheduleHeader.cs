/*
 * An observable collection of ScheduleDetails with names and a string IsExpanded; only item
 * changes raise notifications, not these properties.
 */
using System.Collections.ObjectModel;

namespace CalmeTix.Model
{
    public class ScheduleHeader : ObservableCollection<ScheduleDetails>
    {
        public string LongName { get; set; }
        public string ShortName { get; set; }

        public string IsExpanded { get; set; }
    }
}
