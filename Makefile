# Builds the precompiled PEOPLE_CLEAN site into src/PEOPLE_CLEAN/bin (mcs) and serves it
# with Mono's FastCGI server behind nginx, on loopback.
SITE = src/PEOPLE_CLEAN
DLL = $(SITE)/bin/PEOPLE_CLEAN.dll
RES = obj/CAMSubSiteMaster.res
URL = http://127.0.0.1:8080

build: $(DLL)

# The master's literal markup as a Win32 resource: an empty entry, then the text as
# resource 101 of type 0xEBB, where TemplateControl.ReadStringResource finds it.
$(RES): $(SITE)/MarkMod/CAMSubSiteMaster.master.txt
	mkdir -p obj
	perl -0777 -ne 'print pack("V2v4Vv2V2", 0, 32, 0xFFFF, 0, 0xFFFF, 0, 0, 0, 0, 0, 0),' \
	  -e 'pack("V2v4Vv2V2", length, 32, 0xFFFF, 0xEBB, 0xFFFF, 101, 0, 0x30, 0, 0, 0), $$_' $< > $@

$(DLL): $(wildcard $(SITE)/MarkMod/*.cs) $(RES)
	mcs -t:library -r:System.Web.dll -win32res:$(RES) -out:$@ $(filter %.cs,$^)

run: stop $(DLL)
	fastcgi-mono-server4 /applications=/:$(CURDIR)/$(SITE) /socket=tcp:127.0.0.1:9000 > obj/fastcgi.log 2>&1 & echo $$! > obj/fastcgi.pid
	nginx -p $(CURDIR)/obj -c $(CURDIR)/nginx.conf
	@curl -s --retry 60 --retry-delay 1 --retry-connrefused $(URL)/MarkMod/CAMHome.aspx > /dev/null
	@echo "$(URL)/MarkMod/CAMHome.aspx"

stop:
	@for f in obj/*.pid; do [ -f $$f ] || continue; p=$$(cat $$f); rm -f $$f; \
	  kill $$p; while kill -0 $$p 2>/dev/null; do sleep 0.2; done; done

test: run
	bash tests/site.sh $(URL)

clean: stop
	rm -rf obj $(DLL)

.PHONY: build run stop test clean
