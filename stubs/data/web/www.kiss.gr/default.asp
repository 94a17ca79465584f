<html><head><title>Kiss 92.9</title></head><body>
<div class="onair"><span class="pubtime">21:14</span><span class="pubtitle">Silver Lining - Summer Static</span></div>
</body></html>
