<!-- Stand-in for the site's region-selection page (site/popup/selex.php of geocaching.su), served here by python3 -m http.server. -->
<html><head><meta charset="utf-8"></head><body><table>
<tr><td><input type="checkbox" value="1,75" checked name="r"></td><td>Шуша
</td></tr>
<tr><td><input type="checkbox" value="1,26" checked name="r"></td><td>Гянджа
</td></tr>
<tr><td><input type="checkbox" value="1,3" checked name="r"></td><td>Агджабеди
</td></tr>
<tr><td><input type="checkbox" value="1,0" checked name="r"></td><td>Все районы
</td></tr>
<tr><td><input type="checkbox" value="11,6" checked name="r"></td><td>Душанбе гор.
</td></tr>
<tr><td><input type="checkbox" value="4,2" checked name="r"></td><td>Аджария
</td></tr>
</table></body></html>
