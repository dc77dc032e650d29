// The lists' category and pager links: each loads that page of the list into #articleList.
function loadList(url, values) {
    var search = new URLSearchParams(location.search);
    var query = new URLSearchParams(values);
    ['keys', 'fltr'].forEach(function (k) { if (!query.get(k)) query.set(k, search.get(k) || ''); });
    var x = new XMLHttpRequest();
    x.open('GET', url + '?' + query, true);
    x.onload = function () { document.getElementById('articleList').innerHTML = x.responseText; };
    x.send();
}

var NewsTabs = {
    cat: new URLSearchParams(location.search).get('cat') || '',
    keyField: 'hdnSearchKey',
    CategorySubmit: function (id) {
        var links = document.querySelectorAll('a[id^=acats]');
        for (var i = 0; i < links.length; i++) links[i].style.backgroundColor = links[i].id == 'acats' + id ? '#FFFFFF' : '';
        this.cat = id;
        this.PagerSubmit(1);
    },
    PagerSubmit: function (page) {
        loadList('SearchForms/Articles.aspx', { cat: this.cat, pgno: page, keys: document.getElementById(this.keyField).value });
    }
};

var AnnouncementsTabs = {
    PagerSubmit: function (page) {
        loadList('SearchForms/Announces.aspx', { pgno: page });
    }
};
