export LD_LIBRARY_PATH := $(CURDIR)/stubs:$(LD_LIBRARY_PATH)
LIB = stubs/OBMSLABHIDDevice.dll.so

.PHONY: test example

$(LIB): stubs/OBMSLABHIDDevice.c
	gcc -shared -fPIC -o $@ $<

test: $(LIB)
	dotnet test tests

example: $(LIB)
	mkdir -p device
	dotnet run --project example -- $(FILE)
