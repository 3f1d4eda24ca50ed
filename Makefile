# make test: builds the native stand-ins, the library, the version server, the example and the
# tests, then runs the tests under Xvfb. make example: starts the version server and the example.
export PATH := $(CURDIR)/stubs:$(PATH)
export LD_LIBRARY_PATH := $(CURDIR)/stubs/bin
STUBS = stubs/bin/librcl.so stubs/bin/libUpdateDetector.so stubs/bin/libuser32.so
PORT = 8081

test: $(STUBS)
	dotnet build stubs/VersionServer
	dotnet build example
	xvfb-run -a dotnet test tests/JcControl.Tests

# Mono finds X.dll as libX.so on LD_LIBRARY_PATH.
stubs/bin/lib%.so: stubs/%.c
	mkdir -p stubs/bin
	gcc -shared -fPIC -o $@ $<

server:
	dotnet build stubs/VersionServer
	mono stubs/VersionServer/bin/Debug/net48/VersionServer.exe $(PORT) stubs/versions.txt

example: $(STUBS)
	dotnet build stubs/VersionServer
	dotnet build example
	mono stubs/VersionServer/bin/Debug/net48/VersionServer.exe $(PORT) stubs/versions.txt & \
	server=$$!; mono example/bin/Debug/net48/Example.exe http://127.0.0.1:$(PORT)/; kill $$server

.PHONY: test server example
