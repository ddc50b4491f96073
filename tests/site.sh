#!/usr/bin/env bash
# Tests of the CAM sub-site through the real host (make test): usage: site.sh BASE_URL
base=$1 page=$1/MarkMod/CAMHome.aspx dir=$(mktemp -d)
passed=0 failed=0
check() { # check NAME COMMAND...: one test
  if "${@:2}"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi
}
get() { curl -s -b "$dir/cookies" -c "$dir/cookies" "$@"; }
field() { grep -o "id=\"$1\" value=\"[^\"]*\"" "$dir/page" | sed 's/.*value="//; s/"$//'; }
post() { # post URL FIELD|-CURLOPTION...: posts the page's form with its state and the fields
  local url=$1 args=() f; shift
  for f in __VIEWSTATE __EVENTVALIDATION __PREVIOUSPAGE; do args+=(--data-urlencode "$f=$(field $f)"); done
  for f; do case $f in -*) args+=("$f") ;; *) args+=(--data-urlencode "$f") ;; esac; done
  get "${args[@]}" "$url"
}
balanced() { # the page's tags, scripts left out, open and close in order
  perl -0777 -ne 's/<script.*?<\/script>//gs; my @open;
    while (/<(\/?)([a-zA-Z][a-zA-Z0-9]*)[^>]*?(\/?)>/g) {
      next if $3 || $2 =~ /^(meta|link|input|img|br)$/;
      if (!$1) { push @open, $2 } elsif (!@open || pop(@open) ne $2) { exit 1 }
    }
    exit(@open ? 1 : 0)' "$1"
}

check "the page answers 200" test "$(get -o "$dir/page" -w '%{http_code}' "$page")" = 200
check "the content page's head stands in the master's head" \
  grep -Pzq '(?s)<head id="ctl00_Head1"><title>\s*CAM Home\s*</title>.*<link [^>]*common2015css.css"[^>]*/>\s*<meta name="description" content="Mark module home" />\s*</head>' "$dir/page"
check "the frame holds the header, staff panel, menu and MainContent in order" \
  grep -Pzq '(?s)<form [^>]*id="ctl00_form1">.*<div id="ctl00_MainDivIdValue">\s*<span id="ctl00_lblcolname".*<div class="topbtns">\s*<input [^>]*ImageButton3.*ImageButton4.*ImageButton2.*</div>\s*<div class="staffpanel">\s*<img id="ctl00_img_stfphoto".*ImageButton1.*LinkButton1.*ctl00_imgstdphoto.*ctl00_lbslstaffname.*ctl00_lbldesignation.*ctl00_lbldept.*<div id="cssmenu">\s*<ul>\s*</ul>\s*</div>\s*</div>\s*<div class="content">\s*<h2>CAM Home</h2>\s*</div>' "$dir/page"
check "the page's tags balance" balanced "$dir/page"
check "a second request renders the same" cmp -s "$dir/page" <(get "$page")

check "Home posts to the login page" grep -q 'ImageButton4&quot;,&quot;&quot;,&quot;../Default_LoginPage.aspx&quot;' "$dir/page"
check "both Back buttons post to CAMHome" test "$(grep -Ec '(ImageButton3|LinkButton1)&quot;,&quot;&quot;,&quot;CAMHome.aspx&quot;' "$dir/page")" = 2
check "the Home post lands on the login page" grep -q 'href="MarkMod/CAMHome.aspx"' <(post "$base/Default_LoginPage.aspx" 'ctl00$ImageButton4.x=1' 'ctl00$ImageButton4.y=1')
check "the Back post lands on CAMHome" grep -q '<h2>CAM Home</h2>' <(post "$page" 'ctl00$LinkButton1.x=1' 'ctl00$LinkButton1.y=1')
for button in ImageButton2 ImageButton1; do
  check "logout ($button) redirects to the login page" \
    test "$(post "$page" "ctl00\$$button.x=1" "ctl00\$$button.y=1" -o/dev/null '-w%{http_code} %{redirect_url}')" = "302 $base/Default_LoginPage.aspx"
done
check "the logout redirect lands on a 200" test "$(post "$page" 'ctl00$ImageButton2.x=1' 'ctl00$ImageButton2.y=1' -L -o/dev/null -w%{http_code})" = 200
linked() { # every stylesheet and image that the page links answers 200
  local files=$(grep -o '\(href\|src\)="\.\./[^"]*\.\(css\|png\)"' "$dir/page" | sed 's/.*"\.\.\(.*\)"/\1/' | sort -u) file
  [ "$(echo $files | wc -w)" = 9 ] || return 1
  for file in $files; do [ "$(get -o /dev/null -w '%{http_code}' "$base$file")" = 200 ] || return 1; done
}
check "the linked stylesheets and images answer 200" linked

rm -rf "$dir"
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
