// The events calendar: a month view that marks the days with events, and shows a day's or a month's
// events from CalendarList.aspx in #eventList; HCal.LoadEvent opens an event's page.
var HCal = {
    Show: function (date) {
        var p = date.split('/');
        this.month = +p[0];
        this.year = +p[2];
        var first = new Date(this.year, this.month - 1, 1), days = new Date(this.year, this.month, 0).getDate();
        var html = '<table class="hcal"><tr><th><a href="javascript:HCal.Move(-1)">&lt;</a></th><th colspan="5"><a href="javascript:HCal.ShowMonth()">'
            + first.toLocaleString('en-US', { month: 'long', year: 'numeric' }) + '</a></th><th><a href="javascript:HCal.Move(1)">&gt;</a></th></tr><tr>'
            + '<th>Su</th><th>Mo</th><th>Tu</th><th>We</th><th>Th</th><th>Fr</th><th>Sa</th></tr><tr>' + '<td></td>'.repeat(first.getDay());
        for (var d = 1; d <= days; d++) {
            var key = this.pad(this.month) + '/' + this.pad(d) + '/' + this.year;
            if (d > 1 && (first.getDay() + d - 1) % 7 == 0) html += '</tr><tr>';
            html += '<td id="hcal-' + key + '"><a href="javascript:HCal.ShowDay(\'' + key + '\')">' + d + '</a></td>';
        }
        document.getElementById('calendar').innerHTML = html + '</tr></table>';
        GaltaRia.CalendarList.GetEventDatesForMonth(this.month, this.year, function (res) {
            (res.value || '').split(',').forEach(function (day) {
                var cell = document.getElementById('hcal-' + day);
                if (cell) cell.className = 'has-events';
            });
        });
    },
    pad: function (n) {
        return (n < 10 ? '0' : '') + n;
    },
    Move: function (by) {
        var d = new Date(this.year, this.month - 1 + by, 1);
        this.Show(this.pad(d.getMonth() + 1) + '/01/' + d.getFullYear());
    },
    load: function (query) {
        var x = new XMLHttpRequest();
        x.open('GET', 'CalendarList.aspx?' + query, true);
        x.onload = function () { document.getElementById('eventList').innerHTML = x.responseText; };
        x.send();
    },
    ShowDay: function (date) {
        this.load('GetEventsForDay=1&date=' + encodeURIComponent(date));
    },
    ShowMonth: function () {
        this.load('GetEventsForMonth=1&month=' + this.month + '&year=' + this.year);
    },
    LoadEvent: function (id, date) {
        location.href = 'EventDetails.aspx?eid=' + id + '&selDate=' + encodeURIComponent(date);
    }
};
