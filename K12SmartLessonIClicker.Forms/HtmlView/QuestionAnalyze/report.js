// Shared by the four analysis pages: each page's showReport fills its tables with these.
function round(value) { return Math.round(value * 10) / 10; }
function rows(id, head, list, cells, click) {
    var html = "<tr><th>" + head.join("</th><th>") + "</th></tr>";
    for (var i = 0; i < list.length; i++) {
        html += "<tr" + (click ? " class='question' onclick='" + click(list[i]) + "'" : "") + "><td>" + cells(list[i]).join("</td><td>") + "</td></tr>";
    }
    document.getElementById(id).innerHTML = html;
}
// The option table of a single-question page, the right option marked.
function showOptions(detail) {
    var html = "<tr><th>选项</th><th>人数</th><th>比例</th><th>学生</th></tr>";
    for (var i = 0; i < detail.OptionAnaly.length; i++) {
        var o = detail.OptionAnaly[i];
        html += "<tr" + (o.IsRight == 1 ? " class='right'" : "") + "><td>" + o.Option + (o.IsRight == 1 ? "（正确）" : "") + "</td><td>"
            + o.StudentCount + "</td><td>" + round(o.Rate) + "%</td><td>" + (o.StudentNames || "") + "</td></tr>";
    }
    document.getElementById("options").innerHTML = html;
}
