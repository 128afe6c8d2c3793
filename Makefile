# make run：在 http://127.0.0.1:8080/ 上启动网站（前台运行）；make test：启动网站、运行测试、停止所启动的进程
NGINX_PREFIX = /tmp/userfriend-nginx
NGINX = mkdir -p $(NGINX_PREFIX) && nginx -p $(NGINX_PREFIX) -c $(CURDIR)/nginx.conf
MONO = fastcgi-mono-server4 /applications=/:$(CURDIR)/src/ /socket=tcp:127.0.0.1:9000

run:
	$(NGINX) && trap 'kill $$(cat $(NGINX_PREFIX)/nginx.pid)' EXIT && $(MONO)

test: tests/bin/Tests.dll
	$(NGINX) || exit 1; $(MONO) & mono=$$!; \
	nunit-console -nologo -noresult tests/bin/Tests.dll; rc=$$?; \
	kill $$mono $$(cat $(NGINX_PREFIX)/nginx.pid); exit $$rc

tests/bin/Tests.dll: tests/*.cs
	mkdir -p tests/bin && mcs -t:library -pkg:nunit -r:System.Web -out:$@ tests/*.cs

.PHONY: run test
